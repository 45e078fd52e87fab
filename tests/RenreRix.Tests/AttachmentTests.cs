/*
 * Exercises the attachment service on an app set up by ImportExportTests.Start, which provides a
 * container, a folder and a project tree with a workpack and a photo. Storage paths, hashes and
 * thumbnails are checked, along with media sizes summed over a subtree. Copy and delete must keep
 * records and files in step. A cancelled camera must throw, and cleanup must drop attachments of
 * deleted entities while keeping competences. Each test builds its own app and disposes it at the
 * end.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RenreRix.Data.Entities;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using Xunit;

namespace RenreRix.Tests
{
    public class AttachmentTests
    {
        [Fact]
        public async Task Attachments_are_added_copied_and_deleted_together_with_their_files()
        {
            using var app = ImportExportTests.Start();
            var tree = await ImportExportTests.CreateProjectAsync(app);
            var service = app.Resolve<IAttachmentService>();
            var photo = tree.Photo;
            // A photo is stored under the app data folder in attachments, named by its MergeId
            // with a .jpg extension.
            Assert.Equal(Path.Combine(app.Resolve<Xamarin.Essentials.Interfaces.IFileSystem>().AppDataDirectory, "attachments", photo.MergeId + ".jpg"), service.GetAbsolutePath(photo));
            Assert.Equal(service.GetAbsolutePath(photo).GetHashSha256OfFile(), photo.FileHash);
            Assert.True(File.Exists(service.GetAbsoluteThumbnailPath(photo)));
            // Sizes sum over the subtree: the photo lies below the workpack, not on it (after the
            // copy the workpack's only direct attachment is the copy), and counts 2 × PhotoBytes;
            // the copy adds another 2 ×, so the project reaches 4 ×.
            Assert.Equal(2 * ImportExportTests.PhotoBytes.Length, await service.GetMediaContentSize(tree.Workpack));

            var copy = await service.CopyAttachmentAsync(photo, tree.Workpack);
            Assert.Equal(copy.Id, Assert.Single(await service.GetAttachmentByParentIdAsync(tree.Workpack.Id)).Id);
            Assert.Equal(4 * ImportExportTests.PhotoBytes.Length, await service.GetMediaContentSize(tree.Project));

            // Deleting the original removes its record, file and thumbnail while the copy's file
            // stays, so a copy owns its own file.
            await service.DeleteByIdAsync(photo.Id);
            Assert.Null(await service.GetAttachmentByIdAsync(photo.Id));
            Assert.False(File.Exists(service.GetAbsolutePath(photo)) || File.Exists(service.GetAbsoluteThumbnailPath(photo)));
            Assert.True(File.Exists(service.GetAbsolutePath(copy)));
        }

        [Fact]
        public async Task A_photo_is_taken_with_its_thumbnail_and_a_cancelled_camera_adds_nothing()
        {
            using var app = ImportExportTests.Start();
            var camera = (TestPhotoService)app.Resolve<IPhotoService>();
            var service = app.Resolve<IAttachmentService>();

            // With no NextPhoto set the camera gives nothing and the service throws
            // OperationCanceledException; the later Single for "parent" shows this attempt stored
            // no record.
            await Assert.ThrowsAsync<OperationCanceledException>(() => service.TakeAndSavePhotoAsync(null, "parent", "tester"));
            camera.NextPhoto = Path.Combine(app.Folder, "shot.jpg");
            File.WriteAllBytes(camera.NextPhoto, ImportExportTests.PhotoBytes);
            var photo = await service.TakeAndSavePhotoAsync(null, "parent", "tester");

            // In this setup the saved thumbnail holds exactly the bytes of the shot.
            Assert.Equal(ImportExportTests.PhotoBytes, File.ReadAllBytes(service.GetAbsoluteThumbnailPath(photo)));
            Assert.Equal(photo.Id, Assert.Single(await service.GetAttachmentByParentIdAsync("parent")).Id);
        }

        [Fact]
        public async Task Cleanup_removes_attachments_of_deleted_entities_but_keeps_competences()
        {
            using var app = ImportExportTests.Start();
            var tree = await ImportExportTests.CreateProjectAsync(app);
            var service = app.Resolve<IAttachmentService>();
            var file = Path.Combine(app.Folder, "certificate.pdf");
            File.WriteAllText(file, "pdf");
            // A competence hangs on an email rather than an entity id, so cleanup must keep it by
            // its type and not by finding a parent.
            var competence = await service.AddFileAsync(file, "user@example.com", AttachmentType.Competence, "tester");
            var drawing = await service.AddFileAsync(file, tree.Workpack.Id, AttachmentType.GaDrawing, "tester");
            // Only the workpack entity is deleted here; its attachments remain until the cleanup
            // below.
            using (var uow = app.Resolve<IUnitOfWork>())
            {
                await uow.DeleteAsync(tree.Workpack);
            }

            await service.CleanupOrphanedEntitiesAsync(default);

            // Only the competence is left: the drawing on the deleted workpack and the tree's
            // photo below it are both removed, together with their files.
            Assert.Equal(new[] { competence.Id }, (await app.Resolve<IAttachmentRepository>().GetAsync()).Select(x => x.Id));
            Assert.Equal(competence.Id, Assert.Single(await service.GetCompetencesAsync()).Id);
            Assert.False(File.Exists(service.GetAbsolutePath(drawing)) || File.Exists(service.GetAbsolutePath(tree.Photo)));
        }
    }
}
