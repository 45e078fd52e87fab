namespace Ixdetix.Forms.UiModels
{
    /// <summary>
    /// A dialog button: its text key and the answer it gives.
    /// </summary>
    public class DialogButtonUiModel
    {
        public string TranslateKey { get; set; }

        public bool Result { get; set; }
    }
}
