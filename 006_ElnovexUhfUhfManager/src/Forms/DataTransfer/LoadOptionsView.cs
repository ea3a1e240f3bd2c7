namespace Elnovex.Uhf.UhfManager.Forms.DataTransfer
{
    /// <summary>
    /// Reads the given parameter sets from the reader (see DataTransferView).
    /// </summary>
    public class LoadOptionsView : DataTransferView
    {
        public LoadOptionsView(DataTransferPresentationModel presentationModel) : base(presentationModel)
        {
        }

        protected override void StartTransfer()
        {
            PresentationModel.ReceiveParametersAsync();
        }
    }
}
