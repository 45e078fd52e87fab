/*
 * Code-behind for a profile settings page that passes signature pad button events to view model
 * commands. The change, cancel and remove handlers clear the on-screen pad before running their
 * commands. Saving runs the user data command in every case.
 */
using Ixdetix;
using RenreRix.UI.Services;
using RenreRix.UI.ViewModels;
using MvvmCross.Base;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages
{
    [DesignTimeVisible(false)]
    public partial class SettingsProfilePage : RenreRixPage<SettingsProfileViewModel>
    {
        public SettingsProfilePage()
        {
            InitializeComponent();
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Shows each alert message from the view model in a dialog with an empty title and one
            // OK button.
            ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
        }

        async void DrawSignature(object sender, EventArgs e)
        {
            signatureView.Clear();
            await ViewModel.ChangeSignatureCommand.ExecuteAsync();
        }

        async void CancelSignature(object sender, EventArgs e)
        {
            signatureView.Clear();
            await ViewModel.CancelSignatureCommand.ExecuteAsync();
        }

        async void RemoveSignature(object sender, EventArgs e)
        {
            signatureView.Clear();
            await ViewModel.RemoveSignatureCommand.ExecuteAsync();
        }

        async void SaveSignature(object sender, EventArgs e)
        {
            // The pad is read as a PNG stream only while a signature is being edited, so this
            // handler leaves it uncleared.
            if (ViewModel.SignatureIsEditing)
                await ViewModel.SaveSignatureCommand.ExecuteAsync(await signatureView.GetImageStreamAsync(SignaturePad.Forms.SignatureImageFormat.Png));

            await ViewModel.SaveUserDataCommand.ExecuteAsync();
        }
    }
}
