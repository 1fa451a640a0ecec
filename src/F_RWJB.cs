namespace SODA
{
    /// <summary>
    /// The barcode entry of VALLATRA: the same as F_Keyboard.
    /// </summary>
    public partial class F_RWJB : F_Keyboard
    {
        public F_RWJB()
        {
            InitializeComponent();
        }
    }
}
