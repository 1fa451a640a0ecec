namespace SODA.Soda
{
    partial class F_CreateFromBarcodesDratatro
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_CreateFromBarcodesDratatro";
            this.ResumeLayout(false);
        }
    }
}
