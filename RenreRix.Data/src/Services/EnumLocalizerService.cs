/*
 * Turns enum values, resource-id strings or '#'-joined id lists into display text through the text
 * provider. Localize first tries the whole id as a resource key, then sends '#' lists to
 * HandleProjectSpecificValues. Otherwise it localizes each matching member through LocalizeItem.
 * LocalizeItem falls back from the provider to the value's display attribute and then to the plain
 * name. Every path that yields empty text ends with the "general_multi_select_none" resource.
 */
using Ixdetix;
using MvvmCross.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace RenreRix.Data.Services
{
	public class EnumLocalizerService : IEnumLocalizerService
	{
		/// <summary>
		/// Splits a string value into separate resource keys, e.g. "Color.Red#Color.Blue" gives two
		/// lookups.
		/// </summary>
		public const char EnumSeparator = '#';
		/// <summary>
		/// When the prefix equals this, LocalizeItem prefers the display attribute's short name
		/// over its description.
		/// </summary>
		public const string ShortName = "ShortName";

		public IMvxTextProvider TextProvider { get; }

		public EnumLocalizerService(IMvxTextProvider textProvider)
		{
			TextProvider = textProvider;
		}

		public string Localize(object value, object parameter)
		{
			if (value == null)
			{
				// A binding passes null before its data is set; that shows the "none" text.
				return TextProvider.GetText(null, null, "general_multi_select_none");
			}

            string resourceId = value as string;
			string prefix = (parameter as string);
			Type typeOfValue = value?.GetType();

			if (value is Enum) {
                // An enum becomes "TypeName.Member", e.g. Color.Red gives "Color.Red".
                resourceId = string.Format("{0}.{1}", typeOfValue.Name, value);
			}

			if (!string.IsNullOrEmpty(resourceId))
			{
				if ((parameter as string) != null)
				{
					// A string parameter is prepended with no dot, e.g. "Pre_" gives
					// "Pre_Color.Red", unlike LocalizeItem, which inserts a dot after the prefix.
					resourceId = ((string)parameter) + resourceId;
				}

				var localizedText = TextProvider.GetText(null, null, resourceId);
				if (!string.IsNullOrEmpty(localizedText))
				{
					return localizedText;
				}
				else
				{
					if (resourceId.Contains(EnumSeparator.ToString()))
					{
						return HandleProjectSpecificValues(resourceId, parameter);
					}
				}
			}

			var list = new List<string>();
            Type typeOfReplacement = parameter as Type;
            // A Type parameter lets an id such as "Color.Red" be parsed back into that enum
            // (member "Red") so the flags and LocalizeItem paths can use it; a failed parse keeps
            // the original value.
            if (typeOfReplacement != null && resourceId.Contains("."))
            {
                try {
                    string stringValue = resourceId.Split('.')[1];
                    value = Enum.Parse(typeOfReplacement, stringValue);
                    typeOfValue = typeOfReplacement;
                }
                catch { }
            }

			// For a flags value of 5 with A=1 and B=4, A and B both match and give "A, B". Any
			// combined member whose bits overlap also matches, and a zero member never does. Only
			// Int32 and Int64 underlying types are compared.
			if (typeOfValue.IsDefined(typeof(FlagsAttribute), false))
			{
				Type tEnum = Enum.GetUnderlyingType(typeOfValue);
				object hopefullyEnumValue = Convert.ChangeType(value, tEnum);
				// Value is flags value. 
				foreach (object enumValue in Enum.GetValues(typeOfValue))
				{
					object convertedEnumValue = Convert.ChangeType(enumValue, tEnum);
					if ((convertedEnumValue is Int32 && ((Int32)convertedEnumValue & (Int32)hopefullyEnumValue) != 0) ||
						(convertedEnumValue is Int64 && ((Int64)convertedEnumValue & (Int64)hopefullyEnumValue) != 0))
					{
						var localizedText = LocalizeItem(typeOfValue, prefix, enumValue);
						list.Add(localizedText);
					}
				}
			}
			else
			{
				var localizedText = LocalizeItem(typeOfValue, prefix, value);
				list.Add(localizedText);
			}
            
			string text = string.Join(", ", list);
			// Empty when no flag bit matched.
			if (string.IsNullOrEmpty(text))
			{
				text = TextProvider.GetText(null, null, "general_multi_select_none");
			}

			return text;
		}

		protected virtual string LocalizeItem(Type type, string prefix, object value)
		{
			// Looks up "Type.Member" or "prefix.Type.Member" first.
			string resourceId = string.Format("{0}.{1}", type.Name, value);
            if (!string.IsNullOrEmpty(prefix))
            {
                resourceId = prefix + "." + resourceId;
            }

			var text = TextProvider.GetText(null, null, resourceId);
			if (!string.IsNullOrEmpty(text))
			{
				return text;
			}
			else
			{
				var da = value.GetDisplayAttribute();
				if (da != null)
				{
                    // The short name is only tried for the ShortName prefix; otherwise the
                    // description, then ToString, is used.
                    if(prefix == ShortName && !string.IsNullOrEmpty(da.GetShortName())) {
                        return da.GetShortName();
                    }
                    if (!string.IsNullOrEmpty(da.GetDescription()))
                    {
                        return da.GetDescription();
                    }
				}
			}

			return value.ToString();
		}

		protected virtual string HandleProjectSpecificValues(string resourceId, object parameter)
		{
			var localizedArray = new List<string>();
			var keyArray = resourceId.Split(EnumSeparator);
			foreach (var key in keyArray)
			{
				var localizedText = TextProvider.GetText(null, null, key);
				// With no resource text and a Type parameter, the part after the first '.' in the
				// key is parsed as a member of that enum.
				if (string.IsNullOrEmpty(localizedText) && (parameter as Type) != null)
				{
                    string stringValue = key.Split('.')[1];
                    var typeOfReplacement = parameter as Type;
					var enumValue = Enum.Parse(typeOfReplacement, stringValue);
					var da = enumValue.GetDisplayAttribute();
					if (da != null)
					{
						// Uses the attribute's name when the description is null.
						localizedArray.Add(da.GetDescription() ?? da.GetName());
					}
					else
					{
						localizedArray.Add(enumValue.ToString());
					}
				}
				else
				{
					if (string.IsNullOrEmpty(localizedText))
					{
						// With no Type parameter, an unresolved key is shown as the raw key.
						localizedArray.Add(key);
					}
					else
					{
						localizedArray.Add(localizedText);
					}
				}
			}

			string text = string.Join(", ", localizedArray);
			if (string.IsNullOrEmpty(text))
			{
				text = TextProvider.GetText(null, null, "general_multi_select_none");
			}

			return text;
		}
	}
}
