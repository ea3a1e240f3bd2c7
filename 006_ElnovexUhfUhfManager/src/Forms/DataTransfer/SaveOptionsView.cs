namespace Elnovex.Uhf.UhfManager.Forms.DataTransfer
{
    /// <summary>
    /// Writes the given parameter sets to the reader (see DataTransferView).
    /// </summary>
    public class SaveOptionsView : DataTransferView
    {
        public SaveOptionsView(DataTransferPresentationModel presentationModel) : base(presentationModel)
        {
        }

        protected override void StartTransfer()
        {
            PresentationModel.SendParametersAsync();
        }
    }
}
