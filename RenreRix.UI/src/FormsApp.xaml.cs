/*
 * Starts NFC listening at app start and republishes each tag's serial number as an NfcReadMessage
 * through the MvvmCross messenger, so other code reacts to reads without using the NFC plugin.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Plugin.NFC;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RenreRix.Data.Messages;

namespace RenreRix
{

  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class FormsApp : Application
  {
    public FormsApp()
    {
      InitializeComponent();
    }


    protected override void OnStart()
    {
      InitializeNfcAsync().ConfigureAwait(false);
    }


    protected override void OnSleep()
    {
    }


    protected override void OnResume()
    {
    }


    public static Task InitializeNfcAsync()
    {
      // Runs on a thread-pool thread that OnStart does not await; the handler is attached before
      // listening starts, and startup errors are swallowed.
      return Task.Run(() =>
      {
        Plugin.NFC.CrossNFC.Current.OnMessageReceived += Current_OnMessageReceived;
        try
        {
          CrossNFC.Current.StartListening();
        }
        catch (Exception)
        {
        }
      });
    }


    static void Current_OnMessageReceived(ITagInfo tagInfo)
    {
      try
      {
        IMvxMessenger messenger;
        // If IoC isn't ready or has no messenger, the read is silently dropped.
        if (Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve(out messenger))
        {
          messenger.Publish(new NfcReadMessage(messenger, tagInfo.SerialNumber));
        }
      }
      catch (Exception)
      {
      }
    }
  }

}
