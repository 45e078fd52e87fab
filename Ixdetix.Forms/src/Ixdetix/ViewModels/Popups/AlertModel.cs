/*
 * Carries the message that AlertViewModel receives through navigation.
 */
namespace Ixdetix.ViewModels.Popups
{
    public class AlertModel
    {
        public string Message { get; set; }
    }
}
