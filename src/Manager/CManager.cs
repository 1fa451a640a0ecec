using System;
using System.Collections.Generic;
using System.Drawing;

namespace Manager
{
    public class CManager
    {
        public void SetFileName(string FileName)
        {
            throw new NotImplementedException("CManager.SetFileName");
        }

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("CManager.SetColors");
        }

        public void Set(string Title, string User, string Password, string Change, string Exit, string Display)
        {
            throw new NotImplementedException("CManager.Set");
        }

        public void SetUser(string User)
        {
            throw new NotImplementedException("CManager.SetUser");
        }

        public void SetPassword(string Password)
        {
            throw new NotImplementedException("CManager.SetPassword");
        }

        public void SetEnglish(bool English)
        {
            throw new NotImplementedException("CManager.SetEnglish");
        }

        public int ShowLogin()
        {
            throw new NotImplementedException("CManager.ShowLogin");
        }

        public string GetUser()
        {
            throw new NotImplementedException("CManager.GetUser");
        }

        public bool CheckPassword()
        {
            throw new NotImplementedException("CManager.CheckPassword");
        }

        public uint GetRights()
        {
            throw new NotImplementedException("CManager.GetRights");
        }

        public List<string> GetUserList()
        {
            throw new NotImplementedException("CManager.GetUserList");
        }

        public void Settings(List<string> Rights)
        {
            throw new NotImplementedException("CManager.Settings");
        }
    }
}
