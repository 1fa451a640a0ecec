using System;

namespace SoltiLib
{
    public static class CPhotoAlbum2
    {
        public static string GetPhotoFile(string Reference)
        {
            throw new NotImplementedException("CPhotoAlbum2.GetPhotoFile");
        }

        public static void SetMode(int Mode)
        {
            throw new NotImplementedException("CPhotoAlbum2.SetMode");
        }
    }
}
