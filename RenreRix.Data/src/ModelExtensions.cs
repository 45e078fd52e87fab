/*
 * Helpers for explosion-protection (Ex) inspection data: they build a purchase receipt record,
 * check equipment against a workpack's gas group and industry, and compose an equipment label
 * string. They also map a facility to plant types and a plant type to inspection grades, order
 * questions, and classify a due date as overdue or upcoming. Other helpers merge workpack and
 * equipment values into one project summary and convert between the two temperature-class flag
 * enums. Two async methods resolve repositories from the MvvmCross IoC container and dispose them
 * when done: one reads an inspection's stored equipment copy, and the other pushes an edited item
 * into its still-created inspections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Ixdetix.Data;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using MvvmCross;

namespace RenreRix.Data
{
	public static class ModelExtensions
	{
		public const string NotApplicable = "N/A";

		/// <summary>
		/// CreateExLabel uses these two arrays: the first lets the temperature class print, the
		/// second lets the temperature rating print. Mines and Both are in both arrays, Dusts is
		/// only in the first and Gases only in the second.
		/// </summary>
		public static ExIndustryType[] TemperatureClassVisibilityFlags { get; } = new ExIndustryType[] { ExIndustryType.Mines, ExIndustryType.Dusts, ExIndustryType.Both };

		public static ExIndustryType[] TemperatureClassRatingVisibilityFlags { get; } = new ExIndustryType[] { ExIndustryType.Mines, ExIndustryType.Gases, ExIndustryType.Both };

		/// <summary>
		/// Returns null when there is no purchase. Otherwise it copies the purchase and transaction
		/// fields into a Receipt keyed by the transaction or order id, and stores the platform,
		/// state and consumption state enums as their names.
		/// </summary>
		public static Receipt CreateTableEntity(this InAppBillingPurchase purchase, ITransaction details, string userId, string email, string productName)
		{
			if (purchase == null)
			{
				return null;
			}
			var res = new Receipt()
			{
				RowKey = details.TransactionOrOrderId,
				Platform = details.PlatformType.ToString(),
				UserId = userId,
				Email = email,
				ProductName = productName,
				TransactionId = purchase.Id,
				TransactionDateUtc = purchase.TransactionDateUtc,
				ExpiresUtc = details.ExpiresDate,
				ProductId = purchase.ProductId,
				AutoRenewing = purchase.AutoRenewing,
				PurchaseToken = purchase.PurchaseToken,
				State = purchase.State.ToString(),
				ConsumptionState = purchase.ConsumptionState.ToString(),
				Payload = purchase.Payload
			};
			return res;
		}

		/// <summary>
		/// A zero area gas group places no limit on the equipment. Otherwise the equipment passes
		/// if it satisfies any single flag of the area; for example, an area of IIA|IIIB accepts
		/// IIC equipment through IIA.
		/// </summary>
		public static bool CheckGasGroup(this Entities.Equipment equipment, Entities.Workpack wp)
		{
			if (wp.GasGroupArea == 0)
				return true;
			var isGasEqual = wp.GasGroupArea.GetIndividualFlags().Any(x => equipment.CheckGasGroup(x));
			return isGasEqual;
		}
		/// <summary>
		/// Each rule accepts the area's own group or a stricter one in the same family: IIA accepts
		/// IIA, IIB or IIC; IIB accepts IIB or IIC; IIIA accepts IIIA, IIIB or IIIC. Every
		/// comparison is an equality test, so an area value that matches no rule, including a
		/// combined flag value, returns true.
		/// </summary>
		public static bool CheckGasGroup(this Entities.Equipment equipment, Entities.GasGroupAreaType gaa)
		{
			if (gaa == GasGroupAreaType.I && equipment.EquipmentGasGroup != GasGroupAreaType.I)
				return false;
			if (gaa == GasGroupAreaType.II && !equipment.EquipmentGasGroup.IsGas())
				return false;
			if (gaa == GasGroupAreaType.III && !equipment.EquipmentGasGroup.IsDust())
				return false;
			if (gaa == GasGroupAreaType.IIA && (
				equipment.EquipmentGasGroup != GasGroupAreaType.IIA
				&& equipment.EquipmentGasGroup != GasGroupAreaType.IIB
				&& equipment.EquipmentGasGroup != GasGroupAreaType.IIC)
				)
				return false;
			if (gaa == GasGroupAreaType.IIB && (
				equipment.EquipmentGasGroup != GasGroupAreaType.IIB
				&& equipment.EquipmentGasGroup != GasGroupAreaType.IIC)
				)
				return false;
			if (gaa == GasGroupAreaType.IIC && (
				equipment.EquipmentGasGroup != GasGroupAreaType.IIC))
				return false;
			// The hydrogen subgroups have their own pairs: IICH2 accepts IIC or IICH2, and IIBH2
			// accepts IIBH2 or IIC.
			if (gaa == GasGroupAreaType.IICH2 && (
				equipment.EquipmentGasGroup != GasGroupAreaType.IIC
				&& equipment.EquipmentGasGroup != GasGroupAreaType.IICH2)
				)
				return false;
			if (gaa == GasGroupAreaType.IIBH2 && (
				equipment.EquipmentGasGroup != GasGroupAreaType.IIBH2
				&& equipment.EquipmentGasGroup != GasGroupAreaType.IIC)
				)
				return false;
			if (gaa == GasGroupAreaType.IIIA && (
				equipment.EquipmentGasGroup != GasGroupAreaType.IIIA
				&& equipment.EquipmentGasGroup != GasGroupAreaType.IIIB
				&& equipment.EquipmentGasGroup != GasGroupAreaType.IIIC)
				)
				return false;
			if (gaa == GasGroupAreaType.IIIB && (
				equipment.EquipmentGasGroup != GasGroupAreaType.IIIB
				&& equipment.EquipmentGasGroup != GasGroupAreaType.IIIC)
				)
				return false;
			if (gaa == GasGroupAreaType.IIIC && (
				equipment.EquipmentGasGroup != GasGroupAreaType.IIIC))
				return false;

			return true;
		}

		/// <summary>
		/// HasFlag on the union mask is true when every bit set in gasGroup lies inside the mask.
		/// An unset (zero) gas group therefore counts as both gas and dust, so it passes the II and
		/// III checks above.
		/// </summary>
		public static bool IsGas(this GasGroupAreaType gasGroup)
		=> (GasGroupAreaType.I | GasGroupAreaType.II | GasGroupAreaType.IIA | GasGroupAreaType.IIB | GasGroupAreaType.IIBH2 | GasGroupAreaType.IIC | GasGroupAreaType.IICH2).HasFlag(gasGroup);
		public static bool IsDust(this GasGroupAreaType gasGroup)
			=> (GasGroupAreaType.III | GasGroupAreaType.IIIA | GasGroupAreaType.IIIB | GasGroupAreaType.IIIC).HasFlag(gasGroup);
		/// <summary>
		/// Mines, zero and any other unlisted industry map to 0, meaning no equipment category.
		/// </summary>
		public static EquipmentCategory ToEquipmentCategory(this ExIndustryType exIndustry)
		{
			switch (exIndustry)
			{
				case ExIndustryType.Gases:
					return EquipmentCategory.G;
				case ExIndustryType.Dusts:
					return EquipmentCategory.D;
				case ExIndustryType.Both:
					return EquipmentCategory.GD;
			}
			return 0;
		}

		/// <summary>
		/// Only Mines gives group I; every other industry, including an unset one, gives group II.
		/// </summary>
		public static Entities.EquipmentGroup ToEquipmentGroup(this ExIndustryType exIndustry)
		{
			if (exIndustry == ExIndustryType.Mines)
			{
				return Entities.EquipmentGroup.I;
			}
			return Entities.EquipmentGroup.II;
		}

		/// <summary>
		/// The label is assembled in a fixed order: "{group} {safety} {category} " for ATEX only,
		/// then "Ex", the protection types joined by spaces, "[{associated}] " if present, the gas
		/// group, the temperature class and/or rating, and finally the EPL.
		/// </summary>
		public static string CreateExLabel(this Entities.Equipment entity)
		{
			if (entity == null)
			{
				return string.Empty;
			}
			var projectionTypes = entity.GetProtectionTypes();
			var hasTempClass = ModelExtensions.TemperatureClassVisibilityFlags.Contains(entity.ExIndustry);
			var hasClassRating = ModelExtensions.TemperatureClassRatingVisibilityFlags.Contains(entity.ExIndustry);
			var atexPrefix = string.Empty;
			var atexGroup = string.Empty;
			var atexSafety = string.Empty;
			var atexCategory = string.Empty;
			if (entity.ExCertificationScheme == ExCertificationSchemes.ATEX)
			{
				// Zero enum values print nothing. A value without a display attribute gives null,
				// and null interpolates as empty text.
				atexSafety = entity.SafetyCategory == 0 ? string.Empty : entity.SafetyCategory.GetDisplayAttribute()?.GetShortName();
				atexCategory = entity.EquipmentCategory == 0 ? string.Empty : entity.EquipmentCategory.GetDisplayAttribute()?.GetShortName();
				atexPrefix = $"{entity.EquipmentGroup} {atexSafety} {atexCategory} ";
			}
			var temperatureClass = string.Empty;
			if (hasTempClass)
			{
				temperatureClass += $"{entity.TemperatureClass} ";
			}
			// The rating is skipped when it is zero, but the temperature class above is added
			// whenever the industry allows it.
			if (hasClassRating && entity.EquipmentTemperatureRating != 0)
			{
				temperatureClass += $"{entity.EquipmentTemperatureRating} ";
			}
			var assocChar = string.Empty;
			if (entity.HasAssociatedApparatus)
				assocChar = $"[{entity.AssociatedApparatus}] ";
			var euipmentGasGroup = entity.EquipmentGasGroup == 0 ? string.Empty : $"{entity.EquipmentGasGroup}";
			var types = string.Join(" ", projectionTypes);

			// The single spaces between parts are always added, so missing parts leave runs of
			// extra spaces in the label.
			return atexPrefix + "Ex " + types + " " + assocChar + euipmentGasGroup + " " + temperatureClass + entity.Epl;
		}

		/// <summary>
		/// New facilities offer three plant types and existing ones offer five.
		/// </summary>
		public static IEnumerable<PlantType> CreateList(this FacilityType facility)
		{
			if (facility == FacilityType.New)
			{
				return new PlantType[] { PlantType.Id, PlantType.Pres, PlantType.Pro };
			}
			else if (facility == FacilityType.Existing)
			{
				return new PlantType[] { PlantType.Pi, PlantType.Si, PlantType.Ne, PlantType.No, PlantType.Cp };
			}
			// An unrecognised facility yields one element holding PlantType.Unset, not an empty list.
			return new PlantType[] { PlantType.Unset };
		}

		/// <summary>
		/// Id and Ne plants give only InitialDetailed. Pres, Pro, Pi and Cp give Detailed, Close
		/// and Visual. Si, No and any other value, including Unset, give all four grades, with
		/// InitialDetailed last because Union keeps first-seen order.
		/// </summary>
		public static IEnumerable<GradeOfInspection> CreateList(this PlantType plant)
		{
			var allInitial = new GradeOfInspection[] { GradeOfInspection.InitialDetailed };
			var detailedCloseVisual = new GradeOfInspection[] { GradeOfInspection.Detailed, GradeOfInspection.Close, GradeOfInspection.Visual };
			switch (plant)
			{
				case PlantType.Id:
					return allInitial;
				case PlantType.Pres:
				case PlantType.Pro:
					return detailedCloseVisual;
				case PlantType.Pi:
				case PlantType.Cp:
					return detailedCloseVisual;
				case PlantType.Ne:
					return allInitial;
				case PlantType.Si:
				case PlantType.No:
					return detailedCloseVisual.Union(allInitial);
			}
			return detailedCloseVisual.Union(allInitial);
		}

		/// <summary>
		/// Only the due date, facility, plant and area classification fields are copied, and all
		/// other fields of dest stay as they were. If either side is null, nothing is copied and
		/// null is returned; otherwise dest is returned so calls can chain.
		/// </summary>
		public static Entities.IExEntity CopyTo(this Entities.IExEntity source, Entities.IExEntity dest)
		{
			if (dest == null || source == null)
				return null;
			dest.DueDate = source.DueDate;
			dest.Facility = source.Facility;
			dest.TypeOfPlant = source.TypeOfPlant;
			dest.GaDrawingNumber = source.GaDrawingNumber;
			dest.HacDrawingNumber = source.HacDrawingNumber;
			dest.ZoneClassDivArea = source.ZoneClassDivArea;
			dest.GasGroupArea = source.GasGroupArea;
			dest.IpRating = source.IpRating;
			dest.AmbientTemperatureMin = source.AmbientTemperatureMin;
			dest.AmbientTemperatureMax = source.AmbientTemperatureMax;
			return dest;
		}

		/// <summary>
		/// True when the Electrical bits or the Instrumentation bits are fully set. Because these
		/// are flags, one value can test true here and in IsNonElectrical at the same time.
		/// </summary>
		public static bool IsElectrical(this EquipmentDescriptionCategory equipmentDescriptionCategory)
		{
			return (equipmentDescriptionCategory & EquipmentDescriptionCategory.Electrical) == EquipmentDescriptionCategory.Electrical ||
					(equipmentDescriptionCategory & EquipmentDescriptionCategory.Instrumentation) == EquipmentDescriptionCategory.Instrumentation;
		}
		public static bool IsNonElectrical(this EquipmentDescriptionCategory equipmentDescriptionCategory)
		{
			return (equipmentDescriptionCategory & EquipmentDescriptionCategory.NonElectrical) == EquipmentDescriptionCategory.NonElectrical ||
					(equipmentDescriptionCategory & EquipmentDescriptionCategory.Valves) == EquipmentDescriptionCategory.Valves;
		}

		public static bool IsEquipmentItrCompatible(this Entities.Equipment equipment, Entities.Equipment inspectionEquipment)
		{
			bool isCompatible = true;
			// Two items are compatible only when industry, description category and protection
			// technique all match exactly. Other fields may differ, and a missing second item
			// (an inspection without its equipment copy) is compatible.
			if (inspectionEquipment != null && (equipment.ExIndustry != inspectionEquipment.ExIndustry ||
				equipment.EquipmentDescriptionCategory != inspectionEquipment.EquipmentDescriptionCategory ||
				equipment.ProtectionTechnique != inspectionEquipment.ProtectionTechnique))
			{
				isCompatible = false;
			}
			return isCompatible;
		}

		/// <summary>
		/// Sorted by table reference, then table letter, then order id. LINQ sorting is deferred,
		/// so it runs each time the result is enumerated; this overload reads the keys through
		/// OriginalEntity.
		/// </summary>
		public static IEnumerable<Question> OrderQuestions(this IEnumerable<Question> query)
		{
			return query.OrderBy(x => x.OriginalEntity.TableReference).ThenBy(x => x.OriginalEntity.TableLetterReference).ThenBy(x => x.OriginalEntity.OrderId);
		}
		public static IEnumerable<Entities.InspectionQuestion> OrderQuestions(this IEnumerable<Entities.InspectionQuestion> query)
		{
			return query.OrderBy(x => x.TableReference).ThenBy(x => x.TableLetterReference).ThenBy(x => x.OrderId);
		}

		public static Entities.OverdueState GetOverdueState(this Entities.Workpack entity)
		{
			return GetOverdueState(entity.DueDate);
		}
		/// <summary>
		/// Only the calendar dates are compared, against the UTC date, and dueDate is not converted
		/// between time zones. Traced: due 10 days ago gives -10, which is OverdueInMonth; due
		/// today gives 0, which is also OverdueInMonth; 30 days ago gives OverdueMoreThanMonth;
		/// tomorrow gives Upcoming.
		/// </summary>
		public static Entities.OverdueState GetOverdueState(this DateTime dueDate)
		{
			var diff = (dueDate.Date - DateTime.UtcNow.Date).TotalDays;
			if (diff <= -30)
			{
				return Entities.OverdueState.OverdueMoreThanMonth;
			}
			else if (diff <= 0 && diff >= -30)
			{
				return Entities.OverdueState.OverdueInMonth;

			}
			else
				return Entities.OverdueState.Upcoming;
		}
		/// <summary>
		/// Loads every inspection whose ParentId is this item's Id and keeps only those still in
		/// the Created state. It also skips any inspection whose stored equipment copy differs in
		/// industry, description category or protection technique. Each remaining inspection gets
		/// the new equipment and is saved one at a time; the repository is disposed when the loop
		/// ends.
		/// </summary>
		public static async Task UpdateInspectionsForEquipmentAsync(this Entities.Equipment equipment)
		{
			using (var inspectionRepository = Mvx.IoCProvider.Resolve<Repositories.IInspectionRepository>())
			{
				var inspections = await inspectionRepository.GetAsync(x => x.ParentId == equipment.Id).ConfigureAwait(false);
				foreach (var inspection in inspections)
				{
					if (inspection.State != Entities.InspectionState.Created)
						continue;
					// The copy returned here has its Id and ParentId restored, so the
					// compatibility check compares it with the current record.
					var aReleatedEq = await inspection.GetInspectionEquipmentAsync().ConfigureAwait(false);
					if (!equipment.IsEquipmentItrCompatible(aReleatedEq))
						continue;
					inspection.SetEquipment(equipment);
					await inspectionRepository.UpdateAsync(inspection).ConfigureAwait(false);
				}
			}
		}
		/// <summary>
		/// Reads the equipment copy held by the inspection and gives it the Id and ParentId of the
		/// stored record found by the inspection's ParentId. When the inspection holds no copy, it
		/// returns null without touching the repository.
		/// </summary>
		public static async Task<Entities.Equipment> GetInspectionEquipmentAsync(this Entities.Inspection inspection)
		{
			var equipment = inspection.GetEquipment();
			if (equipment != null)
			{
				using (var equipmentRepository = Mvx.IoCProvider.Resolve<Repositories.IEquipmentRepository>())
				{
					var eq = await equipmentRepository.GetByIdAsync(inspection.ParentId).ConfigureAwait(false);
					equipment.ParentId = eq.ParentId;
					equipment.Id = eq.Id;
				}
			}
			return equipment;
		}
		/// <summary>
		/// Builds a project summary. The flag fields are ORed across the distinct non-zero values
		/// of all workpacks and then all equipment; for example, workpacks with Gases and Dusts
		/// give Gases|Dusts. A null project gives null. With no workpacks, only the base project is
		/// returned and the equipment list is not read at all.
		/// </summary>
		public static Entities.ExtendedProject GetExtendedProject(this Entities.Project project, IEnumerable<Entities.Workpack> workpacks, IEnumerable<Entities.Equipment> equipmentList)
		{
			Entities.ExtendedProject extProject = null;
			if (project == null)
			{
				return extProject;
			}
			extProject = new Entities.ExtendedProject(project);
			if (workpacks == null || !workpacks.Any())
			{
				return extProject;
			}
			// The summary is due when the earliest workpack is due.
			extProject.DueDate = workpacks.Min(x => x.DueDate);

			foreach (var flag in workpacks.Where(x => x.ExCertificationScheme != 0).Select(x => x.ExCertificationScheme).Distinct())
			{
				extProject.ExCertificationScheme |= flag;
			};
			foreach (var flag in workpacks.Where(x => x.Facility != 0).Select(x => x.Facility).Distinct())
			{
				extProject.Facility |= flag;
			}
			foreach (var flag in workpacks.Where(x => x.TypeOfPlant != 0).Select(x => x.TypeOfPlant).Distinct())
			{
				extProject.TypeOfPlant |= flag;
			}
			foreach (var flag in workpacks.Where(x => x.ExIndustry != 0).Select(x => x.ExIndustry).Distinct())
			{
				extProject.ExIndustry |= flag;
			}
			foreach (var flag in workpacks.Where(x => x.GradeOfInspection != 0).Select(x => x.GradeOfInspection).Distinct())
			{
				extProject.GradeOfInspection |= flag;
			}
			foreach (var flag in workpacks.Where(x => x.ZoneClassDivArea != 0).Select(x => x.ZoneClassDivArea).Distinct())
			{
				extProject.ZoneClassDivArea |= flag;
			}
			foreach (var flag in workpacks.Where(x => x.GasGroupArea != 0).Select(x => x.GasGroupArea).Distinct())
			{
				extProject.GasGroupArea |= flag;
			}
			// The raw text values from workpacks are unioned below with the equipment values
			// before they are filtered or parsed.
			var wpIpRating = workpacks.Select(x => x.IpRating).Distinct();
			var wpAmbientTemperatureMin = workpacks.Select(x => x.AmbientTemperatureMin).Distinct();
			var wpAmbientTemperatureMax = workpacks.Select(x => x.AmbientTemperatureMax).Distinct();

			extProject.NumberOfEquipment = equipmentList.Count();
			foreach (var flag in equipmentList.Where(x => x.ExCertificationScheme != 0).Select(x => x.ExCertificationScheme).Distinct())
			{
				extProject.ExCertificationScheme |= flag;
			};
			foreach (var flag in equipmentList.Where(x => x.ExIndustry != 0).Select(x => x.ExIndustry).Distinct())
			{
				extProject.ExIndustry |= flag;
			}
			foreach (var flag in equipmentList.Where(x => x.GradeOfInspection != 0).Select(x => x.GradeOfInspection).Distinct())
			{
				extProject.GradeOfInspection |= flag;
			}
			// The equipment gas groups are merged into the same GasGroupArea field as the workpack
			// areas.
			foreach (var flag in equipmentList.Where(x => x.EquipmentGasGroup != 0).Select(x => x.EquipmentGasGroup).Distinct())
			{
				extProject.GasGroupArea |= flag;
			}
			var eqIpRating = equipmentList.Select(x => x.IpRatings).Distinct();
			var eqAmbientTemperatureMin = equipmentList.Select(x => x.AmbientTemperatureMin).Distinct();
			var eqAmbientTemperatureMax = equipmentList.Select(x => x.AmbientTemperatureMax).Distinct();
			var allIpRatings = wpIpRating.Union(eqIpRating).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct();
			// Temperatures are kept only when they parse as whole numbers. Traced: workpack minima
			// "-20" and equipment minima "-40" and "abc" give -40, and "abc" is dropped.
			var allTempMin = wpAmbientTemperatureMin.Union(eqAmbientTemperatureMin)
														.Select(s => int.TryParse(s, out var i) ? (int?)i : null)
														.Where(x => x.HasValue).ToList();
			var allTempMax = wpAmbientTemperatureMax.Union(eqAmbientTemperatureMax)
														.Select(s => int.TryParse(s, out var i) ? (int?)i : null)
														.Where(x => x.HasValue).ToList();

			// Min on strings uses the default string comparer, so the result is the lowest rating
			// by text order, not by protection level; blank ratings were filtered out above.
			extProject.IpRating = allIpRatings.Any() ? allIpRatings.Min() : string.Empty;
			extProject.AmbientTemperatureMin = allTempMin.Any() ? allTempMin.Where(x => x.HasValue).Select(x => x.Value).Min().ToString() : string.Empty;
			// The lowest parsed minimum and the highest parsed maximum are kept. With no parsable
			// values, the field is set to an empty string.
			extProject.AmbientTemperatureMax = allTempMax.Any() ? allTempMax.Where(x => x.HasValue).Select(x => x.Value).Max().ToString() : string.Empty;

			// The distinct equipment temperature classes are joined with "°C, ", so two values A
			// and B give "A°C, B".
			extProject.TemperatureClass = string.Join("°C, ", equipmentList.Select(x => x.TemperatureClass).Distinct()).TrimEnd(' ').TrimEnd(',');

			foreach (var flag in workpacks.Where(x => x.TemperatureClassOfArea != 0).Select(x => x.TemperatureClassOfArea).Distinct())
			{
				extProject.TemperatureClassOfArea |= flag;
			}
			return extProject;
		}

		/// <summary>
		/// Takes the short display name of each flag, drops blank names and duplicates, and lists
		/// one name per line with a trailing comma.
		/// </summary>
		public static string GetTemperatureClassArea(this TemperatureClassOfArea temperatureClassOfArea)
		{
			var items = temperatureClassOfArea.GetFlags().Select(x => x.GetDisplayAttribute()?.ShortName).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToArray();
			return string.Join(",\n", items);
		}

		/// <summary>
		/// Keeps only those individual area flags whose numeric value is also a defined
		/// TemperatureClass value, and drops the others. The cast to long must match the enum's
		/// underlying type, because Enum.IsDefined throws when given a different integral type.
		/// </summary>
		public static TemperatureClass ToTemperatureClass(this TemperatureClassOfArea temperatureClassOfArea)
		{
			TemperatureClass temperatureClass = 0;
			if (temperatureClassOfArea == 0)
				return temperatureClass;
			foreach (var flag in temperatureClassOfArea.GetIndividualFlags())
			{
				if (Enum.IsDefined(typeof(TemperatureClass), (long)flag))
				{
					temperatureClass |= (TemperatureClass)flag;
				}
			}
			return temperatureClass;
		}

		/// <summary>
		/// This is the reverse of ToTemperatureClass, with the same rule: flag values not defined
		/// in TemperatureClassOfArea are dropped.
		/// </summary>
		public static TemperatureClassOfArea ToTemperatureClassArea(this TemperatureClass temperatureClass)
		{
			TemperatureClassOfArea temperatureClassOfArea = 0;
			if (temperatureClass == 0)
				return temperatureClassOfArea;
			foreach (var flag in temperatureClass.GetIndividualFlags())
			{
				if (Enum.IsDefined(typeof(TemperatureClassOfArea), (long)flag))
				{
					temperatureClassOfArea |= (TemperatureClassOfArea)flag;
				}
			}
			return temperatureClassOfArea;
		}

		/// <summary>
		/// Passes when the equipment's industry bits are a subset of the workpack's bits, or when a
		/// Both workpack meets Both, Dusts or Gases equipment. Because x &amp; 0 equals 0,
		/// equipment with no industry set passes every workpack.
		/// </summary>
		public static bool CheckExIndustry(this Entities.Equipment Entity, Entities.Workpack Workpack)
		{
			return Workpack.ExIndustry == Entity.ExIndustry ||
				(Workpack.ExIndustry & Entity.ExIndustry) == Entity.ExIndustry ||
				(Workpack.ExIndustry == ExIndustryType.Both && (
				Entity.ExIndustry == ExIndustryType.Both ||
				Entity.ExIndustry == ExIndustryType.Dusts ||
				Entity.ExIndustry == ExIndustryType.Gases
				));
		}

		public static EquipmentDescriptionCategory GetDefaultEquipmentDescriptionCategory(this Entities.Workpack workpack)
		{
			return default;
		}

		/// <summary>
		/// Returns the first individual flag in the order GetIndividualFlags gives. A null
		/// workpack, or one with no flags, returns 0.
		/// </summary>
		public static GasGroupAreaType GetDefaultEquipmentGasGroup(this Entities.Workpack workpack)
		{
			return workpack?.GasGroupArea.GetIndividualFlags()?.FirstOrDefault() ?? default;
		}

		/// <summary>
		/// A lower safety category accepts more protection levels: VeryHigh allows only "a", High
		/// adds "b", and Normal adds "c" except for Mines. Both lists the gas levels before the
		/// dust levels. An unlisted safety category or industry gives an empty list.
		/// </summary>
		public static IEnumerable<EplType> GetSupportedEquipmentProtectionLevels(this Entities.Equipment entity)
		{
			var projectionLevels = new List<EplType>();
			switch (entity.SafetyCategory)
			{
				case SafetyCategoryType.VeryHigh:
					switch (entity.ExIndustry)
					{
						case ExIndustryType.Mines:
							projectionLevels.Add(EplType.Ma);
							break;
						case ExIndustryType.Gases:
							projectionLevels.Add(EplType.Ga);
							break;
						case ExIndustryType.Dusts:
							projectionLevels.Add(EplType.Da);
							break;
						case ExIndustryType.Both:
							projectionLevels.Add(EplType.Ga);
							projectionLevels.Add(EplType.Da);
							break;
					}
					break;
				case SafetyCategoryType.High:
					switch (entity.ExIndustry)
					{
						case ExIndustryType.Mines:
							projectionLevels.Add(EplType.Ma);
							projectionLevels.Add(EplType.Mb);
							break;
						case ExIndustryType.Gases:
							projectionLevels.Add(EplType.Ga);
							projectionLevels.Add(EplType.Gb);
							break;
						case ExIndustryType.Dusts:
							projectionLevels.Add(EplType.Da);
							projectionLevels.Add(EplType.Db);
							break;
						case ExIndustryType.Both:
							projectionLevels.Add(EplType.Ga);
							projectionLevels.Add(EplType.Gb);
							projectionLevels.Add(EplType.Da);
							projectionLevels.Add(EplType.Db);
							break;
					}
					break;
				case SafetyCategoryType.Normal:
					switch (entity.ExIndustry)
					{
						case ExIndustryType.Mines:
							projectionLevels.Add(EplType.Ma);
							projectionLevels.Add(EplType.Mb);
							break;
						case ExIndustryType.Gases:
							projectionLevels.Add(EplType.Ga);
							projectionLevels.Add(EplType.Gb);
							projectionLevels.Add(EplType.Gc);
							break;
						case ExIndustryType.Dusts:
							projectionLevels.Add(EplType.Da);
							projectionLevels.Add(EplType.Db);
							projectionLevels.Add(EplType.Dc);
							break;
						case ExIndustryType.Both:
							projectionLevels.Add(EplType.Ga);
							projectionLevels.Add(EplType.Gb);
							projectionLevels.Add(EplType.Gc);
							projectionLevels.Add(EplType.Da);
							projectionLevels.Add(EplType.Db);
							projectionLevels.Add(EplType.Dc);
							break;
					}
					break;
			}
			return projectionLevels;
		}
		/// <summary>
		/// An EPL text is valid when it is blank, or when nothing is left after spaces and slashes
		/// are removed, the text is lowercased and every accepted level name is deleted. Traced:
		/// Normal Gases "Gb / Gc" becomes "gbgc", then "", so it is valid; High Gases "Gc" leaves
		/// "gc", so it is invalid.
		/// </summary>
		public static bool CheckEpl(this Entities.Equipment entity)
		{
			var epl = entity.Epl;
			if (string.IsNullOrWhiteSpace(epl))
			{
				return true;
			}
			var acceptedEpl = entity.GetSupportedEquipmentProtectionLevels();
			epl = epl.Replace(" ", "");
			epl = epl.Replace("/", "");
			epl = epl.ToLower();
			foreach (var ep in acceptedEpl)
			{
				// Replace deletes every occurrence of a level, so a repeated level such as "Gb/Gb"
				// also passes. If no level is accepted, any non-blank text fails.
				epl = epl.Replace(ep.ToString().ToLower(), "");
			}
			return string.IsNullOrEmpty(epl);
		}
	}
}
