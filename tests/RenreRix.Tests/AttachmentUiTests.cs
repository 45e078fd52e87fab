/*
 * Drives the app's attachment features end to end through the UI harness inherited from
 * AppTestBase. Each test starts the app, adds one project and builds an attachment adapter view
 * model for it, then acts through the adapter's commands and through Run. Run takes script lines
 * such as "photo <path>", "file <path>", "tap Add" or "show" and returns text that the tests
 * search. The photo or file must be supplied through Run before the command that asks for it; with
 * none supplied, the camera stores nothing. Results are read back from the attachment repository
 * and checked on disk through the paths IAttachmentService reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using RenreRix.Data.Entities;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using RenreRix.UI.Pages;
using RenreRix.UI.Pages.Popups;
using RenreRix.UI.ViewModels;
using RenreRix.UI.ViewModels.Popups;
using Ixdetix.Froms.Views.Gallery;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace RenreRix.Tests
{
    /// <summary>Photos and attachments: the galleries of a project or workpack and their popups.</summary>
    public class AttachmentUiTests : AppTestBase
    {
        public AttachmentUiTests(RemoteTests.Server server) : base(server) { }

        /// <summary>
        /// Resolved again on every access, so it always comes from the container the base class set
        /// up for the running test.
        /// </summary>
        private static IAttachmentService Service => Mvx.IoCProvider.Resolve<IAttachmentService>();

        private string NewFile(string name)
        {
            // Every test file lands in "in" under the test folder; a second call with the same
            // name overwrites the earlier file.
            var path = Path.Combine(folder, "in", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The three bytes are the content that Add_OffersCameraGalleryOrDocument compares
            // against the stored PDF.
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            return path;
        }

        // The app started with a project, and the project's gallery of the given kind.
        private async Task<T> StartWithGalleryAsync<T>() where T : AttachmentAdapterViewModel
        {
            await StartAsync();
            // After this call exactly one project exists, which the Single call below relies on; a
            // second project would make it throw.
            await AddProjectsAsync("Alpha plant");
            using var repository = Mvx.IoCProvider.Resolve<IProjectRepository>();
            return await GalleryAsync<T>((await repository.GetAsync()).Single());
        }

        private static async Task<T> GalleryAsync<T>(BaseEntity owner) where T : AttachmentAdapterViewModel
        {
            // IoCConstruct builds a new adapter with its constructor dependencies taken from the
            // container, so each call gives an independent gallery.
            var adapter = Mvx.IoCProvider.IoCConstruct<T>();
            // The owner is set before ReloadAsync so that the reload fills FilteredItems with what
            // is stored for this entity.
            adapter.Entity = owner;
            await adapter.ReloadAsync();
            return adapter;
        }

        private static async Task<Attachment[]> StoredAsync()
        {
            using var repository = Mvx.IoCProvider.Resolve<IAttachmentRepository>();
            // Sorting by the original file name gives a stable order for the Single and Select
            // assertions that follow.
            return (await repository.GetAsync()).OrderBy(x => x.OriginFileName).ToArray();
        }

        private async Task TakePhotoAsync(AttachmentAdapterViewModel adapter)
        {
            // The photo is supplied first because CameraCommand consumes it; without it the
            // command stores nothing, as Camera_WithoutAPhoto shows.
            await Run("photo " + NewFile("site.jpg"));
            await adapter.CameraCommand.ExecuteAsync();
        }

        private Task<string> ShowGalleryAsync(AttachmentAdapterViewModel adapter)
        {
            // The navigation task is not awaited; Run("show") then returns the text that callers
            // search for labels such as "plan.pdf".
            Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<AttachmentGalleryViewModel, AttachmentAdapterViewModel>(adapter);
            return Run("show");
        }

        /// <summary>
        /// Walks the logical tree depth first and prepends each element that is a T, with
        /// non-matching elements becoming null and dropping out. A page holding one
        /// ThumbnailItemView inside a layout yields just that view.
        /// </summary>
        private static IEnumerable<T> Tiles<T>(Element element) where T : Element
            => ((IElementController)element).LogicalChildren.SelectMany(Tiles<T>).Prepend(element as T).Where(x => x != null);

        [Fact]
        public async Task Camera_StoresPhotoAndThumbnailInAttachments_AndTheGalleryShowsIt()
        {
            var adapter = await StartWithGalleryAsync<PhotoAttachmentAdapterViewModel>();
            await TakePhotoAsync(adapter);

            var photo = Assert.Single(await StoredAsync());
            Assert.Equal((adapter.Entity.Id, AttachmentType.Photo), (photo.ParentId, photo.Type));
            // The stored photo must live under the "attachments" folder of the app data directory,
            // not at the path it was picked from.
            Assert.StartsWith(Path.Combine(FileSystem.AppDataDirectory, "attachments"), Service.GetAbsolutePath(photo));
            Assert.True(File.Exists(Service.GetAbsolutePath(photo)) && File.Exists(Service.GetAbsoluteThumbnailPath(photo)));
            await ShowGalleryAsync(adapter);
            // The gallery tile shows the thumbnail file rather than the full photo.
            Assert.Equal(Service.GetAbsoluteThumbnailPath(photo), ((FileImageSource)Assert.Single(Tiles<ThumbnailItemView>(Top)).Source).File);
        }

        [Fact]
        public async Task Camera_WithoutAPhoto_StoresNothingAndShowsNoError()
        {
            var adapter = await StartWithGalleryAsync<PhotoAttachmentAdapterViewModel>();
            // No photo was supplied, so the camera returns without a picture.
            await adapter.CameraCommand.ExecuteAsync();

            Assert.Empty(await StoredAsync());
            Assert.Empty(adapter.FilteredItems);
            // The login page is still on top, so no error popup or other page was pushed.
            Assert.IsType<LoginPage>(Top);
        }

        [Fact]
        public async Task Add_OffersCameraGalleryOrDocument_AndStoresThePick()
        {
            var adapter = await StartWithGalleryAsync<PhotoAttachmentAdapterViewModel>();
            await TakePhotoAsync(adapter);
            await ShowGalleryAsync(adapter);

            // Add first asks through a question popup where to take the attachment from.
            var choice = await Run("tap Add");
            Assert.IsType<RenrerixQuestionPopupPage>(Top);
            Assert.Contains("Add attachment from", choice);
            // The PDF is supplied before "tap Document" picks it, and the gallery photo before
            // "tap Gallery" does.
            await Run("file " + NewFile("plan.pdf"));
            await Run("tap Document");
            await Run("photo " + NewFile("gallery.jpg"));
            await Run("tap Add");
            var gallery = await Run("tap Gallery");

            Assert.IsType<AttachmentGalleryPopupPage>(Top);
            Assert.Contains("plan.pdf", gallery);
            var stored = await StoredAsync();
            // Three items: the camera photo, the document and the gallery photo.
            Assert.Equal(3, adapter.FilteredItems.Count);
            Assert.Equal(new[] { AttachmentType.Photo, AttachmentType.Pdf }, stored.Select(x => x.Type).Distinct().OrderBy(x => x));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Service.GetAbsolutePath(stored.Single(x => x.Type == AttachmentType.Pdf))));
        }

        [Fact]
        public async Task Show_OpensPhotoZoomed_OtherFilesInTheirApp_AndAnAnswersPhotosInAGallery()
        {
            var adapter = await StartWithGalleryAsync<PhotoAttachmentAdapterViewModel>();
            await TakePhotoAsync(adapter);
            await Service.AddFileAsync(NewFile("plan.pdf"), adapter.Entity.Id, AttachmentType.Pdf, null);
            await adapter.ReloadAsync();

            // A photo opens in the zoomable popup, which IconClose removes again.
            await adapter.ShowAttachmentCommand.ExecuteAsync(adapter.FilteredItems.Single(x => x.Entity.Type == AttachmentType.Photo));
            Assert.IsType<ZoomablePopupPage>(Top);
            await Run("tap IconClose");
            Assert.Null(Top as ZoomablePopupPage);
            var console = Console.Out;
            var output = new StringWriter();
            // Opening a non-photo file writes an "Opened:" line to the console, so Console.Out is
            // redirected to catch it.
            Console.SetOut(output);
            var file = adapter.FilteredItems.Single(x => x.Entity.Type == AttachmentType.Pdf);
            try
            {
                await adapter.ShowAttachmentCommand.ExecuteAsync(file);
            }
            finally
            {
                // Restored in finally so that a failing command does not leave the console
                // redirected for later tests.
                Console.SetOut(console);
            }
            Assert.Contains("Opened: " + Path.Combine(folder, "opened", Path.GetFileName(file.FilePath)), output.ToString());

            var answer = new InspectionAnswer { Id = Guid.NewGuid().ToString() };
            await Run("photo " + NewFile("fault.jpg"));
            // The photo is stored under the answer's Id, not the project's, so only the gallery
            // shown for that answer lists it.
            await adapter.TakePhotoInContextAsync(answer);
            await adapter.ShowGalleryInContextAsync(answer);
            var gallery = ((AttachmentGalleryViewModel)Top.BindingContext).Adapter;
            await gallery.ReloadAsync();
            Assert.Equal(answer.Id, Assert.Single(gallery.FilteredItems).Entity.ParentId);
            // The project's adapter still holds just its photo and its PDF.
            Assert.Equal(2, adapter.FilteredItems.Count);
        }

        [Fact]
        public async Task Delete_AsksFirst_ThenRemovesTheAttachmentAndItsFiles()
        {
            var adapter = await StartWithGalleryAsync<PhotoAttachmentAdapterViewModel>();
            await TakePhotoAsync(adapter);
            var photo = Assert.Single(await StoredAsync());
            await ShowGalleryAsync(adapter);

            Assert.Contains("Delete this photo?", await Run("tap Delete"));
            // Answering No keeps the attachment; only Yes deletes it.
            await Run("tap No");
            Assert.Single(await StoredAsync());
            await Run("tap Delete");
            Assert.Contains("Attachment deleted", await Run("tap Yes"));

            Assert.Empty(await StoredAsync());
            Assert.Empty(adapter.FilteredItems);
            // Both the photo file and its thumbnail are removed along with the record.
            Assert.False(File.Exists(Service.GetAbsolutePath(photo)) || File.Exists(Service.GetAbsoluteThumbnailPath(photo)));
        }

        [Fact]
        public async Task GaDrawing_PicksExistingFilesOfTheWorkpackAndProject_ShownInTheGaGalleryOnly()
        {
            var projectPhotos = await StartWithGalleryAsync<PhotoAttachmentAdapterViewModel>();
            await TakePhotoAsync(projectPhotos);
            // Inserting the workpack gives it the Id that AddFileAsync and the GA gallery use as
            // owner.
            var workpack = new Workpack { ParentId = projectPhotos.Entity.Id, MergeId = "WP-1" };
            using (var repository = Mvx.IoCProvider.Resolve<IWorkpackRepository>())
            {
                await repository.InsertAsync(workpack);
            }
            await Service.AddFileAsync(NewFile("plan.pdf"), workpack.Id, AttachmentType.Pdf, null);
            var ga = await GalleryAsync<GaDrawingAttachmentAdapterViewModel>(workpack);

            // Not awaited here, because the command waits on the picker popup that the following
            // Run calls answer.
            var picking = ga.SelectAttachmentCommand.ExecuteAsync();
            var picker = await Run("show");
            Assert.IsType<AttachmentPickerPopupPage>(Top);
            // One "#n tap" entry per file, here the project photo and the workpack's PDF.
            Assert.Equal(2, Regex.Matches(picker, @"#\d+ tap").Count);
            await Run("tap plan.pdf");
            await Run("tap OK");
            // The command completes only after OK is tapped.
            await picking;

            var drawing = (await StoredAsync()).Single(x => x.Type.HasFlag(AttachmentType.GaDrawing));
            // The picked PDF is stored again for the workpack with the GaDrawing flag added to its
            // Pdf type.
            Assert.Equal((workpack.Id, AttachmentType.GaDrawing | AttachmentType.Pdf), (drawing.ParentId, drawing.Type));
            Assert.True(File.Exists(Service.GetAbsolutePath(drawing)));
            Assert.Equal(drawing.Id, Assert.Single((await GalleryAsync<GaDrawingAttachmentAdapterViewModel>(workpack)).FilteredItems).Entity.Id);
            // A GA drawing does not appear in the HAC drawing gallery.
            Assert.Empty((await GalleryAsync<HacDrawingAttachmentAdapterViewModel>(workpack)).FilteredItems);
            // The workpack's general gallery holds a single item, the PDF named plan.pdf.
            Assert.Equal("plan.pdf", Assert.Single((await GalleryAsync<PhotoAttachmentAdapterViewModel>(workpack)).FilteredItems).Entity.OriginFileName);
        }
    }
}
