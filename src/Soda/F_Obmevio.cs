using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GsmLib;

namespace SODA.Soda
{
    /// <summary>
    /// The article form of OBMEVIO: every column of t_data, the delays and documents (_Delai,
    /// _Doc) that the grid leaves out too, with the logbook line New or Change of the save.
    /// </summary>
    public partial class F_Obmevio : F_ProductModif2
    {
        readonly CSODALib m_SODA = new CSODALib();

        public F_Obmevio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Article ID; Create (or ID 0) makes a new article, filled from article ID.
        /// </summary>
        public void Set(int ID, bool Create)
        {
            SetCreate(Create || ID == 0);
            SetRow(m_SODA, "t_data", ID);
        }

        protected override int Saved()
        {
            if (m_Create) return m_SODA.InsertLogBook(CSODALib.LogType.New, m_SODA.GetMaxID("t_data"));
            return m_SODA.InsertLogBook(CSODALib.LogType.Change, m_ID);
        }
    }
}
