/*
 * Wraps the inherited LibSQL access with this program's table-specific SQL: statements are built
 * as text, with single quotes doubled by EscapeQuotes or FilterSimpleLine, and passed to NonQuery,
 * ExecuteReader or GetValue. Imported lines become t_data rows through InsertData, which either
 * parses the ZALRENO layout in InsertSysazo or maps tokens onto Format's column names;
 * InitDataClone must run first for blank cells to be filled from the previous line, because
 * last_column keeps that state between calls. Logbook entries copy a whole t_data row through
 * GetAllValues after the date, type and ID. The t_custom table has two layouts chosen by the
 * configured custom, each with create, insert, read and update methods whose column orders must
 * agree. The two report methods open the connection, write a semicolon-separated file, close both
 * in finally and then launch the file.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SoltiLib;
using System.IO;
using SoltiSQL;
using System.Data.OleDb;
using GsmLib;



namespace SODA
{
    public class CSODALib : LibSQL
    {
		public static bool NoTitle = true;
        /// <summary>
        /// Written into the Fichier column of every row built by InsertSysazo; set through
        /// SetFileName before a ZALRENO import.
        /// </summary>
        public static string m_FileName = "";
        /// <summary>
        /// Only read here, in the message shown when InsertSysazo cannot find the NoDA token.
        /// </summary>
        public static int m_LineNumber = 0;


		#region Custom	

		/// <summary>
		/// Size of both clone arrays; InitDataClone fills six flags, while InsertData consults
		/// indexes 0 to 2.
		/// </summary>
		const int MAX_CLONE = 6;
		// pour la fonctione DataClone
		private string[] last_column = new string[MAX_CLONE];
		private bool[] last_clone_required = new bool[MAX_CLONE];

		/// <summary>
		/// Inserts one row in the SOLNOFEN layout of t_custom and returns NonQuery's result; ID is
		/// left out so the AUTOINCREMENT column assigns it. The column list and the VALUES list are
		/// written in the same order and must stay aligned when a field is added.
		/// </summary>
		public int		InsertCustom(CAnomalie Cust)
		{
			string buff = "INSERT into t_custom (";

			buff+= "Gamme, Produit,  ";
			buff+= "IMEI, SERIE, Magasin, Enseigne, ";
			buff+= "Type, DateAnomalie, Detail  " ;
			buff += ", EnvoiCEAT, DateCEAT";
			buff += ", Tracking, DateRetour";

			buff+= ") VALUES(";

			// A null field passes through EscapeQuotes unchanged, and concatenating null in C#
			// adds nothing, so it is stored as an empty string ''.
			buff+=	"'" + EscapeQuotes(Cust.Gamme) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.Produit) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.IMEI) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.SERIE) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.Magasin) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.Enseigne) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.Type) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.DateAnomalie) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.Detail)+ "'" ;
			buff+=	",'" + EscapeQuotes(Cust.EnvoiCEAT) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.DateCEAT) + "'";
			buff+=	",'" + EscapeQuotes(Cust.Tracking) + "'" ;
			buff+=	",'" + EscapeQuotes(Cust.DateRetour) + "'" ;

			buff+=");" ;		
			return NonQuery(buff) ;
		}	

		/// <summary>
		/// Reads one t_custom row by id and fills a CAnomalie by position, so the reads follow the
		/// column order of CreateTableCustomSolnofen: ID, then Gamme through DateRetour. Returns
		/// null only when no row comes back.
		/// </summary>
		public CAnomalie GetCustom(int id)
		{

			object[] array = GetFromLabelInt("t_custom",id, "id") ;
			if (array == null)
				return null;
			// Names the field being read, so the failure message can say which one broke.
			string on = "OK" ;
			CAnomalie Cust = new CAnomalie() ;
			int i=0;
			try
			{
				on = "ID ";
				Cust.ID = Tools.ConvToInt(array[i++]) ;	
	
				on = "Gamme";		
				Cust.Gamme = array[i++].ToString() ;	
				on = "Produit";		
				Cust.Produit =  array[i++].ToString() ;			
				on = "IMEI";	
				Cust.IMEI =  array[i++].ToString() ;
				on = "SERIE";
				Cust.SERIE =  array[i++].ToString() ;			
				on = "Magasin";		
				Cust.Magasin =  array[i++].ToString() ;	
				on = "Enseigne";		
				Cust.Enseigne =  array[i++].ToString() ;	 	
				on = "Type";		
				Cust.Type =  array[i++].ToString() ;	
				on = "DateAnomalie";			
				Cust.DateAnomalie =  array[i++].ToString() ;		
				on = "Detail";		
				Cust.Detail =  array[i++].ToString() ;		
				on = "EnvoiCEAT";		
				Cust.EnvoiCEAT =  array[i++].ToString() ;		
				on = "DateCEAT";		
				Cust.DateCEAT =  array[i++].ToString() ;		
				on = "Tracking";		
				Cust.Tracking =  array[i++].ToString() ;		
				on = "DateRetour";		
				Cust.DateRetour =  array[i++].ToString() ;		
			}
			catch 
			{
				  // i has already been incremented by array[i++] when ToString throws, so it is
				  // one past the failing index; a null Produit (index 2) gives the text
				  // "Produit3", with no separator between name and number.
				  Local.MsgBox("Donnée custom incorrecte paramètre " + on + i.ToString());
		  	}
			// The object is returned even after a failure, with the fields read so far filled in
			// and the rest left null.
			return Cust;

 
		}	
	
		/// <summary>
		/// Rewrites every SOLNOFEN column of the row whose ID equals Cust.ID; the ID is an integer,
		/// so it is appended without quotes.
		/// </summary>
		public	int UpdateCustom(CAnomalie Cust)
		{
			string buff = "UPDATE t_custom SET ";


			buff+= " Gamme='" + EscapeQuotes(Cust.Gamme)+ "'" ;    
			buff+= ", Produit='" + EscapeQuotes(Cust.Produit) + "'" ;    
			buff+= ", IMEI='" + EscapeQuotes(Cust.IMEI) + "'" ;    
			buff+= ", SERIE='" + EscapeQuotes(Cust.SERIE) + "'" ;     
			buff+= ", Magasin='" + EscapeQuotes(Cust.Magasin) + "'" ;    
			buff+= ", Enseigne='" + EscapeQuotes(Cust.Enseigne) + "'" ;    
			buff+= ", TYPE='" + EscapeQuotes(Cust.Type) + "'" ;      
			buff+= ", DateAnomalie='" + EscapeQuotes(Cust.DateAnomalie) + "'" ;      
			buff+= ", Detail='" + EscapeQuotes(Cust.Detail) + "'" ;      
			buff+= ", EnvoiCEAT='" + EscapeQuotes(Cust.EnvoiCEAT) + "'" ;      
			buff+= ", DateCEAT='" + EscapeQuotes(Cust.DateCEAT) + "'" ;      
			buff+= ",Tracking='"+ EscapeQuotes(Cust.Tracking) + "'" ;      
			buff+= ",DateRetour='"+ EscapeQuotes(Cust.DateRetour) + "'" ;     

			buff += " where ID=" +  Cust.ID.ToString() + ";";
			
			return NonQuery(buff) ;
		}



#region SODA
		/// <summary>
		/// Creates the SOLNOFEN form of t_custom with every field as VARCHAR(48); the order of
		/// these columns is the order GetCustom reads them back.
		/// </summary>
		public int		CreateTableCustomSolnofen()
		{
			string buff = "CREATE TABLE `t_custom` (ID AUTOINCREMENT PRIMARY KEY,";
			buff+= "  `Gamme` VARCHAR(48)," ;
			buff+= "  `Produit` VARCHAR(48)," ;
			buff+= "  `IMEI` VARCHAR(48)," ;
			buff+= "  `SERIE` VARCHAR(48)," ;

			buff+= "  `Magasin` VARCHAR(48)," ;
			buff+= "  `Enseigne` VARCHAR(48)," ;
			buff+= "  `Type` VARCHAR(48)," ;
			buff+= "  `DateAnomalie` VARCHAR(48)," ;
			buff+= "  `Detail` VARCHAR(48)," ;
			buff+= "  `EnvoiCEAT` VARCHAR(48)," ;
			buff+= "  `DateCEAT` VARCHAR(48)," ;
			buff+= "  `Tracking` VARCHAR(48)," ;
			buff+= "  `DateRetour` VARCHAR(48)" ;
			buff+= ");" ;


			return NonQuery(buff);
		}
		/// <summary>
		/// Appends the two-digit week number twice: in week 7 the result is GetTempName(ROOT)
		/// followed by "07" and then "07.csv".
		/// </summary>
		private	string		GetFileName(string ROOT)
		{
			string num = CPeriod.GetWeekNumber(DateTime.Now).ToString("00") ;
			string tmp = SoltiFile.GetTempName(ROOT) + num ;
			return tmp + num + ".csv";
		}
		/// <summary>
		/// Counts joined t_custom and t_data rows that share an IMEI (t_custom.IMEI =
		/// t_data.N_IMEI), with the enseigne taken from t_data and the product from t_custom.
		/// </summary>
		private	int		GetProduitEnseigne(string enseigne, string produit, string Condition)
		{
			string cmd = "SELECT COUNT(*) FROM t_custom, t_data ";
			cmd+= " WHERE (t_data.ENSEIGNE = '" + EscapeQuotes(enseigne) + "')";
			cmd+= " AND (t_custom.PRODUIT = '" + EscapeQuotes(produit) + "')";
			cmd+= " AND (t_custom.IMEI = t_data.N_IMEI) ";
			// Condition is appended as is, so it must carry its own leading " AND ", as the
			// report's " AND ANOMALIE ='OUI' " does.
			cmd+= Condition;
			List<object> array = ExecuteReader(cmd) ;	
			return Tools.ConvToInt(array[0]);
		}
		/// <summary>
		/// Same join and filters as GetProduitEnseigne, but this method inserts the " AND " itself,
		/// so Condition is a bare predicate such as "TYPE='VOL'".
		/// </summary>
		private	int		GetCountAnomalies(string enseigne, string produit, string Condition)
		{
			string cmd = "SELECT COUNT(*) FROM t_custom, t_data ";
			cmd+= " WHERE (t_data.ENSEIGNE = '" + EscapeQuotes(enseigne) + "')";
			cmd+= " AND (t_custom.PRODUIT = '" + EscapeQuotes(produit) + "')";
			cmd+= " AND (t_custom.IMEI = t_data.N_IMEI) ";
			// The first value read back is the COUNT(*) result and becomes the return value.
			cmd+= " AND " + Condition;
			List<object> array = ExecuteReader(cmd) ;	
			return Tools.ConvToInt(array[0]);

		}

		/// <summary>
		/// Number of t_data rows for the product whose statut is MAGASIN; GetCount receives the
		/// table name together with its WHERE clause.
		/// </summary>
		private	int		GetPark(string Produit)
		{
			return GetCount("t_data WHERE produit = '" + EscapeQuotes(Produit) + "' AND statut = 'MAGASIN'");
		}
		
		/// <summary>
		/// This overload counts every t_data row for the product and enseigne, whatever the statut,
		/// unlike the one-argument form.
		/// </summary>
		private	int		GetPark(string Produit, string enseigne)
		{
			return GetCount("t_data WHERE produit = '" + EscapeQuotes(Produit) + "' AND enseigne = '" + EscapeQuotes(enseigne) + "'");
		}
		

		/// <summary>
		/// Writes the anomaly summary CSV: for each distinct product, one line per valid enseigne
		/// with its park, share of park, anomaly count and counts by type, followed by a TOTAL
		/// line. The file is opened before the connection, both are closed in finally, and the file
		/// is launched only after a run without exceptions.
		/// </summary>
		public void		CustomSolnofenSyntheseAnomalies()
		{
			string file_name = GetFileName("ANOMALIES");
			StreamWriter file = new StreamWriter(file_name);
			file.WriteLine(CSolnofenStats.Title());

            // Opened after the StreamWriter and before try, so a failure in Open leaves the file
            // unclosed and skips the launch.
            Open(null);
			try
			{
				// la liste des produits
				string cmd = "SELECT DISTINCT PRODUIT FROM t_data";			
				List<object> ProduitList = ExecuteReader(cmd) ;	
				// Passed to GetProduitEnseigne, which appends it verbatim, so its leading AND is
				// required.
				string Condition = " AND ANOMALIE ='OUI' ";
           
                int total_produit = ProduitList.Count;

                MessageBox.Show(total_produit.ToString() + " Produits à analyser");
				foreach (string prod in ProduitList)
				{
					int TOTAL_GAMME_COUNT = 0;
                    int TOTAL_ENSEIGNE_CUMUL = 0;
                    int TOTAL_VOL = 0;
                    int TOTAL_SECU = 0;
                    int TOTAL_PRODUIT = 0;
                
                    // The test sees the count before the decrement; with 25 products it sees 25
                    // down to 1, so the wait window updates on the 6th and 16th products and
                    // receives 19 and 9.
                    if (total_produit-- % 10 == 0)
                    {
                        SoltiWait.Launch("Produit : " + prod + "\r\n", total_produit);
                        CLog.Trace("Produit : " + prod);
                    }

                    List<CSolnofenStats> array = new List<CSolnofenStats>(); 
                    // Total park for the product, used as the denominator of each enseigne's
                    // ratioparc.
                    int TotalPark = GetPark(prod);
                    cmd = "SELECT DISTINCT ENSEIGNE FROM t_data WHERE ENSEIGNE is not null";
                    List<object> EnseigneList = ExecuteReader(cmd);
			
                    foreach (string Enseigne in EnseigneList)
                    {

                        if (Tools.IsValidString(Enseigne))
                        {
                            if (!Tools.IsValidString(prod)) // ce produit
                                continue;
                            CSolnofenStats k = new CSolnofenStats(prod, Enseigne);
                            k.parc = GetPark(prod, Enseigne);
                            // Integer percentages truncate: a parc of 37 out of 150 gives 3700 /
                            // 150 = 24. The zero test avoids dividing by zero when no row has
                            // statut MAGASIN.
                            if (TotalPark == 0)
                                k.ratioparc = 0;
                            else 
                                k.ratioparc = ((k.parc * 100) / TotalPark);
                        
                            k.anomaliescumul = GetProduitEnseigne( Enseigne, prod, Condition);
                            TOTAL_ENSEIGNE_CUMUL += k.anomaliescumul;
                            if (k.parc == 0)
                                k.ratioanomaliesparc = 0;
                            else
                                k.ratioanomaliesparc = ((k.anomaliescumul*100) / k.parc);
                            // Each type count is its own COUNT query, so every enseigne costs
                            // several round trips to the database.
                            k.vol= GetCountAnomalies(Enseigne, prod, "TYPE='VOL'");
                            k.secu = GetCountAnomalies(Enseigne, prod, "TYPE='SECU'");
                            k.produit = GetCountAnomalies(Enseigne, prod, "TYPE='PRODUIT'");

                            array.Add(k);
                            TOTAL_GAMME_COUNT += k.cumul;
                            TOTAL_VOL += k.vol;
                            TOTAL_SECU += k.secu;
                            TOTAL_PRODUIT +=  k.produit;
                        }
                    }

					// Second pass over the collected stats, since ratioenseigne needs
					// TOTAL_GAMME_COUNT, which is known only after all enseignes are summed.
					foreach(CSolnofenStats k in array)
					{
						if (TOTAL_GAMME_COUNT == 0)
							k.ratioenseigne = 0;
						else 
							k.ratioenseigne = (k.anomaliescumul *100) / TOTAL_GAMME_COUNT;
						file.WriteLine(k.ToMyString()) ;
					}

					// The empty fields keep the totals under the Title columns: TOTAL under
					// A_ENSEIGNE, park under B_PARC, anomalies under D_ANOMALIES, then vols, secu
					// and produit under F, G and H.
					string t= ";TOTAL;" + TotalPark.ToString() + 
						";";
                        t+= ";";
                        t+= TOTAL_ENSEIGNE_CUMUL.ToString() +
							";"; 
							t+= ";" + TOTAL_VOL.ToString()
                                +
						    ";" + TOTAL_SECU.ToString() +
                            ";"  + TOTAL_PRODUIT.ToString() + 
							";";
					file.WriteLine(t);
				}
			}
			finally
			{
				// Both the file and the connection are closed even when a query throws, and the
				// exception then propagates past Launcher.
				file.Close();
				Close();
			}
			
			// Opens the finished file; it runs only if the try block completed.
			Tools.Launcher(file_name, true);
		}
		/// <summary>
		/// Writes the stock CSV as a three-level breakdown: per gamme, per product within it, per
		/// statut of that product, with a count on each statut line and subtotal lines for product,
		/// gamme and the whole set.
		/// </summary>
		public void		CustomSolnofenSyntheseStock()
		{
			string file_name = GetFileName("STOCK");
			StreamWriter file = new StreamWriter(file_name);
			// The detail lines fill the first four columns; subtotals are shifted right so that
			// product totals land under TOTAL PRODUIT and gamme and overall totals under TOTAL
			// GAMME.
			file.WriteLine("GAMME;PRODUIT;STATUT;TOTAL;TOTAL PRODUIT;TOTAL GAMME");
			Open(null);
			try
			{
				// la liste des gamme			
				string cmd = "SELECT DISTINCT GAMME FROM t_data  WHERE GAMME is not null";
				List<object> GammeList = ExecuteReader(cmd);
				int TOTAL_GAMME=0;
				foreach (string gam in GammeList)
				{
					// not null
					if (!Tools.IsValidString2(gam))
						continue;
    
					// produits dans gamme
					cmd ="SELECT DISTINCT PRODUIT FROM t_data WHERE GAMME ='"+ EscapeQuotes(gam) + "'";
					List<object> ProduitList = ExecuteReader(cmd);
                    int TOTAL_PRODUIT =0;

                    foreach (string prod in ProduitList)
                    {
                        if (!Tools.IsValidString2(prod))
                            continue;

                        // The statut list and the counts below filter on the product only, not on
                        // the gamme.
                        cmd = "SELECT DISTINCT STATUT FROM t_data WHERE PRODUIT = '" + EscapeQuotes(prod) + "'";
                        List<object> StatusList = ExecuteReader(cmd);
                        int TOTAL_STATUS=0;

                        foreach (string Statut in StatusList)
                        {
							cmd = "SELECT COUNT(*) FROM t_data WHERE PRODUIT = '" + EscapeQuotes(prod) + "'";
							cmd += " AND STATUT = '" + EscapeQuotes(Statut) + "'";
							List<object> array = ExecuteReader(cmd) ;	
							int TotalStatut = Tools.ConvToInt(array[0]);
							// Detail line: gamme, product, statut and the number of rows with that
							// statut.
							file.WriteLine(gam + ";" +  prod  + ";" + Statut + ";"
								+ TotalStatut.ToString());
							TOTAL_STATUS += TotalStatut;
						}               
						// Four separators put the product subtotal in the fifth column, TOTAL
						// PRODUIT.
						file.WriteLine( ";"  + ";"  + ";"  + ";" + TOTAL_STATUS.ToString())	;
						TOTAL_PRODUIT+= TOTAL_STATUS;
                    
					}
					// Five separators put the gamme subtotal in the sixth column; the grand total
					// after the loop uses the same position.
					file.WriteLine( ";"  + ";"  + ";"  + ";"  + ";" + TOTAL_PRODUIT.ToString())	;

					TOTAL_GAMME+= TOTAL_PRODUIT;
				}
				file.WriteLine( ";"  + ";"  + ";"  + ";"  + ";" + TOTAL_GAMME.ToString())	;
			}
			finally
			{
				file.Close();
				Close();
			}
			Tools.Launcher(file_name, true);

		}
		#endregion
		#region Gorilla

		// variables ci dessous relative aux tables pour les immos
		public int		CreateTableCustomImmo()
		{
			// Creates the GORILLA form of t_custom, with the same table name as the SOLNOFEN form,
			// so CreateTableCustom builds only one of them; dates are DATE and amounts DOUBLE, and
			// GetCustomImmo reads the columns in this order.
			string buff = "CREATE TABLE `t_custom` (ID AUTOINCREMENT PRIMARY KEY,";

			buff+= "  `CodeBarres` VARCHAR(48)," ;
			buff+= "  `NoContrat` VARCHAR(48)," ;
			buff+= "  `NoSerie` VARCHAR(48)," ;
			buff+= "  `RefFournisseur` VARCHAR(48)," ;
			buff+= "  `NoFacture` VARCHAR(48)," ;
			buff+= "  `Garantie` VARCHAR(48)," ;
			buff+= "  `DateAchat` DATE," ;
			buff+= "  `TypeAmort` VARCHAR(24)," ;
			buff+= "  `DebutAmort` DATE," ;
			buff+= "  `FinAmort` DATE," ;
			buff+= "  `CodeImmmo` VARCHAR(24)," ;
			buff+= "  `PrixAchatHT` DOUBLE," ;
			buff+= "  `PrixAchatTTC` DOUBLE," ;
			buff+= "  `Amortissement` DOUBLE," ;
			buff+= "  `Solde` DOUBLE," ;
			buff+= "  `VNC` DOUBLE" ;
			buff+= ")" ;
			return NonQuery(buff) ;
		}
		/// <summary>
		/// Inserts one GORILLA row, ID left to AUTOINCREMENT; text fields go through EscapeQuotes,
		/// dates through DateSharpToSQL3 and amounts through DecimalToSQL, and every value is
		/// wrapped in quotes.
		/// </summary>
		public	int		InsertCustomImmo(CImmo Immo)
		{
			string buff = "INSERT into t_custom (";

			buff+= "  CodeBarres,NoContrat,NoSerie,RefFournisseur,";
			buff+= "  NoFacture,Garantie,DateAchat,TypeAmort,";
			buff+= "  DebutAmort,FinAmort,CodeImmmo,PrixAchatHT,PrixAchatTTC,";
			buff+= "  Amortissement,Solde,VNC";

			buff+= ") VALUES(";

			buff+=	"'" + EscapeQuotes(Immo.CodeBarres) + "'" ;
			buff+=	",'" + EscapeQuotes(Immo.NoContrat) + "'" ;
			buff+=	",'" + EscapeQuotes(Immo.NoSerie) + "'" ;
			buff+=	",'" + EscapeQuotes(Immo.RefFournisseur) + "'" ;
			buff+=	",'" + EscapeQuotes(Immo.NoFacture) + "'" ;
			buff+=	",'" + EscapeQuotes(Immo.Garantie) + "'" ;
			buff+=	",'" + Tools.DateSharpToSQL3(Immo.DateAchat) + "'" ;
			buff+=	",'" + EscapeQuotes(Immo.TypeAmort) + "'" ;
			buff+=	",'" + Tools.DateSharpToSQL3(Immo.DebutAmort) + "'" ;
			buff+=	",'" + Tools.DateSharpToSQL3(Immo.FinAmort) + "'" ;
			buff+=	",'" + EscapeQuotes(Immo.CodeImmmo) + "'" ;
			buff+=	",'" + Tools.DecimalToSQL(Immo.PrixAchatHT) + "'" ;
			buff+=	",'" + Tools.DecimalToSQL(Immo.PrixAchatTTC) + "'" ;
			buff+=	",'" + Tools.DecimalToSQL(Immo.Amortissement) + "'" ;
			buff+=	",'" + Tools.DecimalToSQL(Immo.Solde) + "'" ;
			buff+=	",'" + Tools.DecimalToSQL(Immo.VNC) + "'" ;
			buff+=");" ;		
			return NonQuery(buff) ;
		}						
		/// <summary>
		/// Reads one t_custom row by id into a CImmo by position, following the column order of
		/// CreateTableCustomImmo; dates and amounts go through SafeRead rather than ToString.
		/// </summary>
		public	CImmo	GetCustomImmo(int id)
		{
			object[] array = GetFromLabelInt("t_custom",id, "id") ;

			if (array == null)
				return null;
			CImmo Immo = new CImmo() ;
			int i=0;
			try
			{
				Immo.ID = Tools.ConvToInt(array[i++]) ;	
				Immo.CodeBarres = array[i++].ToString() ;	
				Immo.NoContrat = array[i++].ToString() ;
				Immo.NoSerie =  array[i++].ToString() ;
				Immo.RefFournisseur = array[i++].ToString() ;			
				Immo.NoFacture =  array[i++].ToString() ;		
				Immo.Garantie =  array[i++].ToString() ;			
				Immo.DateAchat =  SafeRead.DateTime(array[i++]) ;			
				Immo.TypeAmort = array[i++].ToString() ;		
				Immo.DebutAmort =  SafeRead.DateTime(array[i++]) ;			

				Immo.FinAmort =  SafeRead.DateTime(array[i++]) ;	
				Immo.CodeImmmo = array[i++].ToString() ;			
				Immo.PrixAchatHT =  SafeRead.Decimal(array[i++])  ;		
				Immo.PrixAchatTTC =  SafeRead.Decimal(array[i++])   ;		
				Immo.Amortissement =  SafeRead.Decimal(array[i++])   ; 						
				Immo.Solde =  SafeRead.Decimal(array[i++])   ; 	
				Immo.VNC =  SafeRead.Decimal(array[i++])   ; 	
				
			}
			catch 
			{
				// i is one past the failing index, so --i brings it back before the value is
				// shown; with a 10-value row, reading index 10 leaves i at 11, the text is "11 = "
				// and the value is blank because 10 is not below the length.
				Local.MsgBox("Donnée immobilisation incorrecte paramètre " + i.ToString() + " = " + (--i < array.Length ? Convert.ToString(array[i]) : ""));
			}
			return Immo;
		}

		/// <summary>
		/// Rewrites every GORILLA column of the row with Immo.ID; unlike the insert, the amounts
		/// are appended without quotes.
		/// </summary>
		public	int		UpdateCustomImmo(CImmo Immo)
		{
			string buff = "UPDATE t_custom SET ";

			buff+= " CodeBarres = '" + EscapeQuotes(Immo.CodeBarres) + "'" ;
			buff+= ", NoContrat = '" + EscapeQuotes(Immo.NoContrat) + "'" ;
			buff+= ", NoSerie = '" + EscapeQuotes(Immo.NoSerie) + "'" ;
			buff+= ", RefFournisseur = '" + EscapeQuotes(Immo.RefFournisseur) + "'" ;
			buff+= ", NoFacture = '" + EscapeQuotes(Immo.NoFacture) + "'" ;
			buff+= ", Garantie = '" + EscapeQuotes(Immo.Garantie) + "'" ;
			buff+= ", DateAchat = '" + Tools.DateSharpToSQL3(Immo.DateAchat) + "'" ;
			buff+= ", TypeAmort = '" + EscapeQuotes(Immo.TypeAmort) + "'" ;
			buff+= ", DebutAmort = '" + Tools.DateSharpToSQL3(Immo.DebutAmort) + "'" ;
			buff+= ", FinAmort = '" + Tools.DateSharpToSQL3(Immo.FinAmort) + "'" ;
			buff+= ", CodeImmmo = '" + EscapeQuotes(Immo.CodeImmmo) + "'";
			buff+= ", PrixAchatHT = " + Tools.DecimalToSQL(Immo.PrixAchatHT) ;
			buff+= ", PrixAchatTTC = " + Tools.DecimalToSQL(Immo.PrixAchatTTC) ;
			buff+= ", Amortissement = " + Tools.DecimalToSQL(Immo.Amortissement) ;
			buff+= ", Solde = " + Tools.DecimalToSQL(Immo.Solde) ;
			buff+= ", VNC = " + Tools.DecimalToSQL(Immo.VNC) ;



			buff+= " WHERE ID=" +  Immo.ID.ToString() + ";";
			return NonQuery(buff) ;
		}
		#endregion
        /// <summary>
        /// Loads from the IMPORT section of the configuration which of the six columns should
        /// inherit the previous line's value when blank; always returns 0.
        /// </summary>
        public int InitDataClone()
        {
            // on charge depuis le config les clones eventuels (uniquement pour la table t_data)
            last_clone_required[0] = CConfig.GetBoolValue("IMPORT", "CLONE_COL0", 0);
            last_clone_required[1] = CConfig.GetBoolValue("IMPORT", "CLONE_COL1", 0);
            last_clone_required[2] = CConfig.GetBoolValue("IMPORT", "CLONE_COL2", 0);
            last_clone_required[3] = CConfig.GetBoolValue("IMPORT", "CLONE_COL3", 0);
            last_clone_required[4] = CConfig.GetBoolValue("IMPORT", "CLONE_COL4", 0);
            last_clone_required[5] = CConfig.GetBoolValue("IMPORT", "CLONE_COL5", 0);
            return 0;
        }
		/// <summary>
		/// Creates t_custom in the layout of the configured custom, SOLNOFEN being checked first;
		/// with neither custom nothing is created and 1 is returned.
		/// </summary>
		public	int		CreateTableCustom()
		{
			if (CConfig.CUSTOM(CConfig.OEM.SOLNOFEN))
				return  CreateTableCustomSolnofen() ;
			else 
				if (CConfig.CUSTOM(CConfig.OEM.GORILLA))
				    return CreateTableCustomImmo() ;
			return 1;
		}

        #endregion

        /// <summary>
        /// Deletes the logbook entry whose key LID equals id and returns NonQuery's result.
        /// </summary>
        public int DeleteLogbook(int id)
        {
            string buff = "DELETE FROM t_logbook WHERE LID="+ id.ToString() ;
            return NonQuery(buff);
        }
    
        /// <summary>
        /// Returns the t_logbook row keyed by LID as an object array, in table column order.
        /// </summary>
        public object[]     GetLogbookById(int Id)
        {
            return GetFromLabelInt("t_logbook",Id, "LID") ;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: O'Neil becomes
        /// O''Neil. A null value is returned as null.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Fills a blank cell of column n from the last non-empty value seen in that column. With
        /// lines "A;x" then ";y", the second line's column 0 becomes "A". A line shorter than n+1
        /// tokens is left alone and does not reset the memory.
        /// </summary>
        private void DataClone(string[] Token, int n)
        {
            // Token[n] is read only after this bound check.
            if (Token.Length <= n)
                return;
            // Until a non-empty value has been seen, last_column[n] is null, so a leading blank
            // becomes null; FilterSimpleLine later turns it into an empty string.
            if (Token[n].Length > 0)
                last_column[n] = Token[n];
            else
                Token[n] = last_column[n];
        }

        /// <summary>
        /// Builds and runs CREATE TABLE for t_data or t_logbook. Returns 0 on success, 1 when
        /// execution throws, 2 for any other table name and 3 when Format has no column names.
        /// </summary>
        public int Create(string tab)
        {
            int err = 0;
            // Checked for both tables, although only the t_data branch lists the names.
            if (Format.GetNames() == null)
            {
                Local.MsgBox("pas de colonnes !", "No Column !");
                return 3;
            }
            string buff = "CREATE TABLE " + tab + "(";

            // Every imported column of t_data is created as VARCHAR(128), which is why InsertData
            // cuts values at 127 characters outside SOLNOFEN.
            if (tab == "t_data")
            {
                buff += CreateTableBegin('X');

                foreach (String valeur in Format.GetNames()) 
                {
                    if (valeur == null)
                        continue;
                    // Spaces become underscores and tabs become commas in the column name.
                    string fname = valeur.Replace(" ", "_");
                    fname = fname.Replace("\t", ",");
                    buff+= ", " + fname + " VARCHAR(128)" ;	
                }
                buff += ");";
            }
            else if (tab == "t_logbook")
            {
                buff += CreateTableBegin2("LID", 'X');
                buff += ", LogDate DATE, LogType VARCHAR(32), ID INT ";
                buff += Format.GetCreateLabelsForLogs();
                buff += ");";
            }
            else
            {
                MessageBox.Show("Table inconnue: " + tab);
                return 2;
            }
            // special SOLNOFEN
            if (CConfig.CUSTOM(CConfig.OEM.SOLNOFEN))
            {
                // Replace acts on every occurrence in the statement, so each column whose name
                // ends in _Doc is created as TEXT instead of VARCHAR(128).
                buff = buff.Replace("_Doc VARCHAR(128)", "_Doc TEXT");
            }

            try
            {
                // On failure the statement is traced and shown to the user, and the error is
                // returned as 1 instead of being thrown.
                ExecuteNonQuery(buff);
            }
            catch (Exception ex)
            {
                CLog.Trace(buff);
                MessageBox.Show(ex.Message);
                MessageBox.Show(buff);
                err = 1;
            }
			
            return err;
        }

        /// <summary>
        /// Builds the logbook INSERT: the current date, the operation, the ID, then the values of
        /// every t_data column after the first, copied by GetAllValues. The labels from
        /// Format.GetInsertLabels must match those values in count and order.
        /// </summary>
        public string InsertLogbookRequest(LogType Ope, int ID)
        {
            string buff = "INSERT INTO t_logbook (LogDate, LogType, ID,";

            buff += Format.GetInsertLabels();
            buff += ") VALUES (";

            buff += "'" + Tools.DateSharpToSQL2(DateTime.Now) + "'";
            // Concatenating an enum writes its name, so LogType.Input is stored as the text Input.
            buff += ",'" + Ope + "'";
            buff += "," + ID.ToString();
            // GetAllValues starts each value with a comma, so the list continues right after the
            // ID.
            buff += GetAllValues(ID);
            buff += ")";
            return buff;

        }
        /// <summary>
        /// Records a logbook entry for a t_data row and returns NonQuery's result.
        /// </summary>
        public int InsertLogBook(LogType Ope, int ID)
        {
            // enregistrement des mouvements de stock uniquement pour PRIRONEX
            if (CConfig.CUSTOM(CConfig.OEM.PRIRONEX))
            {
                // Under PRIRONEX only New, Input and Output are recorded; every other LogType
                // returns 0 without writing anything.
                switch (Ope)
                {
                    case LogType.Change:
                    case LogType.Delete:
                    case LogType.Other:
                    case LogType.None:
                        return 0; // pas de conservation des logs : catalogue
                }
            }
            string buff = InsertLogbookRequest(Ope, ID);
            return NonQuery(buff);
        }
        /// <summary>
        /// Finds a t_data row by the value of a named column and logs it. Returns 1 when no row
        /// comes back, 2 for an empty row, otherwise InsertLogBook's result.
        /// </summary>
        public int InsertLogBookFromLabel(LogType Ope, string LabName, string Labval)
        {
            object[] array = GetFromLabel("t_data", Labval, LabName);
            if (array == null)
                return 1;
            if (array.Length == 0)
                return 2;
            // Unboxing with (int) needs the first column stored as a 32-bit integer; any other
            // numeric type would throw InvalidCastException.
            return InsertLogBook(Ope, (int)array[0]);
        }

        /// <summary>
        /// Maps the listed accented lowercase letters to plain ones and returns every other
        /// character unchanged, so 'ç' survives here and is later dropped by FilterAscii as
        /// non-ASCII.
        /// </summary>
        public static char RemoveAccent(char car)
        {
            char tmp = car;
            // U+FFFD is the Unicode replacement character produced when decoding fails; it is
            // turned into 'e'.
            if (car == 0xFFFD) // caractere inconnu
                return 'e';
            // avec accent
            switch (car)
            {
                case 'î':
                    tmp = 'i';
                    break;
                case 'è':
                case 'é':
                case 'ê':
                    tmp = 'e';
                    break;
                case 'à':
                case 'â':
                    tmp = 'a';
                    break;
                case 'ù':
                    tmp = 'u';
                    break;
                case 'ô':
                    tmp = 'o';
                    break;
            }
            return tmp;
        }
        /// <summary>
        /// Keeps printable ASCII after removing accents. Tab is always kept, CR and LF only with
        /// KeepReturn; other control characters, anything above 127, commas and double quotes are
        /// dropped. "Café, \"noir\"" becomes "Cafe noir". s must not be null.
        /// </summary>
        public static string FilterAscii(string s, bool KeepReturn = false)
        {
            string res = "";
            for (int i = 0; i < s.Length; i++)
            {
                char car = s[i];
                char car2 = RemoveAccent(car);
                // The returns are tested before the below-32 rule, since that rule would otherwise
                // drop them.
                if (car2 == '\n' && KeepReturn)
                {
                    res += car2.ToString();

                    continue;
                }

                if (car2 == '\r' && KeepReturn)
                {
                    res += car2.ToString();

                    continue;
                }
                if (car2 == '\t')
                {
                    res += car2.ToString();
                    continue;
                }
                // After RemoveAccent, characters it does not map, such as 'ç', are still above 127
                // and are removed here.
                if (car2 > 127)
                    continue;

                if (car2 < 32)
                    continue;
                // Commas are removed, unlike in FilterFrench.
                if (car2 == ',')
                    continue;
                if (car2 == '"')
                    continue;
                res += car2.ToString();

            }
            return res;
        }
        /// <summary>
        /// Like FilterAscii but with no accent removal: a fixed set of character codes above 127 is
        /// kept and every other code above 127 is dropped. Commas are kept; double quotes and
        /// control characters other than tab, CR and LF (the last two with KeepReturn) are dropped.
        /// </summary>
        public static string FilterFrench(string s, bool KeepReturn = false)
        {
            string res = "";
            for (int i = 0; i < s.Length; i++)
            {
                char car2 = s[i];
                if (car2 == '\n' && KeepReturn)
                {
                    res += car2.ToString();

                    continue;
                }

                if (car2 == '\r' && KeepReturn)
                {
                    res += car2.ToString();

                    continue;
                }
                if (car2 == '\t')
                {
                    res += car2.ToString();
                    continue;
                }

                // Each test in this chain keeps exactly one code point; the test against 127
                // further down removes the rest.
                if (car2 == 233)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 232)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 224)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 249)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 234)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 235)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 244)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 239)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 238)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 226)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 251)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 231)
                {
                    res += car2.ToString();
                    continue;
                }
                if (car2 == 252)
                {
                    res += car2.ToString();
                    continue;
                }
                // Reached only by characters not already kept above.
                if (car2 > 127)
                    continue;
                if (car2 < 32)
                    continue;
                if (car2 == '"')
                    continue;
                res += car2.ToString();

            }
            return res;
        }

        /// <summary>
        /// Cleans one field or header: empty or null gives "", single quotes are doubled for SQL,
        /// and then headers go through FilterAscii while data goes through FilterFrench with line
        /// breaks kept. Data "l'été" becomes "l''été".
        /// </summary>
        public static string FilterSimpleLine(string str, bool Header = false)
        {
            if (str == null)
                return "";
            if (str.Length < 1)
                return "";
            // Quotes are doubled before filtering; both filters keep the single quote, so the
            // result stays ready for a quoted literal.
            str = str.Replace("'", "''");
            if (Header)
            {
                str = str.Replace("\\", "_");
                str = str.Replace("/", "_");
            }

            // Headers also have backslash and slash turned into underscores first, so both
            // characters are gone from column names.
            if (Header)
                str = FilterAscii(str);
            else
                str = FilterFrench(str, true);
            return str;
        }
        /// <summary>
        /// Turns each raw header, in place, into a usable column name. "Prix (HT)" becomes
        /// "Prix_(HT)", then the brackets become doubled quotes and every quote an underscore,
        /// giving "Prix___HT__". A numeric name such as "123" becomes "C123", and a reserved word
        /// such as "Date" becomes "Date_". A null entry would throw at TrimStart.
        /// </summary>
        public static void FilterColumnsNames(ref string[] tdata)
        {
            for (int i = 0; i < tdata.Length; i++)
            {
                string tmp = tdata[i];
                tmp = tmp.TrimStart(' ');
                tmp = tmp.TrimEnd(' ');
                // The cut comes before filtering, so the length is measured on the raw trimmed
                // header.
                tmp = Tools.CutString(tmp, 20);
                tmp = FilterSimpleLine(tmp, true);
                tmp = tmp.Replace(" ", "_");
                tmp = tmp.Replace(".", "_");
                // Brackets first become doubled quotes, which the "'" replacement two lines down
                // turns into two underscores.
                tmp = tmp.Replace("(", "''");
                tmp = tmp.Replace(")", "''");
                tmp = tmp.Replace("'", "_");
                tmp = tmp.Replace("-", "_");
                // Checked after all replacements, on the final text.
                if (Tools.IsNum(tmp))
                    tmp = "C" + tmp;
                // The comparison ignores case, so "date", "Date" and "DATE" all gain the
                // underscore.
                if (SqlKeyWord(tmp))
                    tmp += "_";
                tdata[i] = tmp;
            }
        }

        /// <summary>
        /// Cleans a header row into a list, dropping empty strings, so the result can be shorter
        /// than data and positions after a blank shift left. Quotes become underscores before
        /// FilterSimpleLine, so no doubling happens.
        /// </summary>
        public static List<String> filtre_Header(string[] data)
        {
            List<String> tmp = new List<string>();

            foreach (string str in data)
            {
                if (str != "")
                {
                    // Replacing quotes first leaves FilterSimpleLine no quote to double.
                    string s = str.Replace("'", "_");
                    s = FilterSimpleLine(s, true);
                    tmp.Add(s);
                }
            }
            return tmp;
        }

        /// <summary>
        /// Case-insensitive test against a fixed list of words that FilterColumnsNames must not use
        /// bare as column names.
        /// </summary>
        private static bool SqlKeyWord(string str)
        {
            str = str.ToUpper();
            switch (str)
            {
                case "CHAR":
                case "CHECK":
                case "CREATE":
                case "CURRENCY":
                case "COMP":
                case "DATE":
                case "EURO":
                case "FIRST":
                case "FIXED":
                // ID is in the list, so an imported column named ID becomes ID_.
                case "ID":
                case "INSERT":
                case "INT":
                case "LONG":
                case "NOTE":
                case "OPTION":
                case "PERCENT":
                case "POSITION":
                case "SCIENTIFIC":
                case "SECOND":
                case "SECTION":
                case "STANDARD":
                case "TABLE":
                case "TEXT":
                case "TOP":
                case "USING":
                case "YEAR":
                case "ZONE":


                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns the larger of the highest IDs in t_data and t_logbook, each read through
        /// GetValue and converted with ConvToInt.
        /// </summary>
        public int GetMaxDataID()
        {
            int getMaxID = 0;

            string strMySQLCmd = "SELECT MAX(ID) FROM t_data";
            object array = GetValue(strMySQLCmd, true);
            int t_data = Tools.ConvToInt(array);

            strMySQLCmd = "SELECT MAX(ID) FROM t_logbook";
            array = GetValue(strMySQLCmd, true);
            int t_logbook = Tools.ConvToInt(array);

            // On a tie either value is the same; t_data's is returned.
            if (t_logbook > t_data)
                getMaxID = t_logbook;
            else
                getMaxID = t_data;
            return getMaxID;
        }

        /// <summary>
        /// Highest value of the named t_data column as an integer, opening and closing the
        /// connection itself; returns 0 when the reader gives null or nothing.
        /// </summary>
        public int GetLastCode(string ColName)
        {
            string mycmd = "SELECT MAX(" + ColName + ") FROM t_data";
            Open(null);
            List<object> array = ExecuteReader(mycmd);

            Close();
            if (array == null)
                return 0;
            if (array.Count == 0)
                return 0;
            return Tools.ConvToInt(array[0]);
        }

        /// <summary>
        /// Same as the overload above with the column fixed to Code.
        /// </summary>
        public int GetLastCode()
        {
            string mycmd = "SELECT MAX(Code) FROM t_data";
            Open(null);
            List<object> array = ExecuteReader(mycmd);
            Close();
            if (array == null)
                return 0;
            if (array.Count == 0)
                return 0;
            return Tools.ConvToInt(array[0]);
        }
		
        /// <summary>
        /// Sets the file name stored in the Fichier column by InsertSysazo.
        /// </summary>
        public static void SetFileName(String str)
        {
            m_FileName = str;
        }

        /// <summary>
        /// Department names for GetNewBarcode, loaded on first use and kept for the rest of the
        /// object's life.
        /// </summary>
        List<string> m_SysazoDepartement = null;


		/// <summary>
		/// Rejects lines of the ZALRENO layout that are not data: fewer than 4 tokens, a first
		/// token equal to one of two fixed markers, a second token containing a fixed marker, or a
		/// 14th token beginning with "Total".
		/// </summary>
		bool SysazoLineIsOK(string[] Token)
        {
            // 0       1   2                           3 4
            // model;  ;   Simple 1P                   ; ;0,00;142886;"4121330";40.0000;9269.30;0.00;610//800;
            //                                                    42.0000;9732.77;0.00;504//650;

			if (Token.Length < 4)
                return false;

			// Exact, case-sensitive comparison with the whole first token, trailing characters
			// included.
			switch (Token[0])
			{
					case "m3 ":
						return false;
					case "???.":
						return false;
			}

			if (Token[1].Contains("??"))
					return false;


			// certaines lignes bloquantes " Total"
			if (Token.Length > 13 )
			{
				// IndexOf returns 0 only when the token starts with "Total"; "Total" later in the
				// token does not reject the line.
				int n  = Token[13].IndexOf("Total");
				if (n == 0)
					return false;
			}
            return true;
        }

        /// <summary>
        /// Returns the barcode of a t_data row with the same designation and supplier, or null when
        /// there is none; when several rows match, the first value read is used.
        /// </summary>
        private string	GetExistingBarcode(string Designation, string Fournisseur)
		{
			String strMySQLCmd = "SELECT barcode FROM t_data WHERE Designation = '" + EscapeQuotes(Designation) + "' AND Fournisseur = '" + EscapeQuotes(Fournisseur) + "'" ;
            List<object> array = ExecuteReader(strMySQLCmd);

			// si il n'y a pas de resultat, la reference n'existe pas 
			if (array == null)
				return null;
			if (array.Count == 0)
				return null; 
			// la désignation existe deja --> barcode
			return (string) array[0];
		}

		/// <summary>
		/// Returns the barcode already used for this designation and supplier, or asks the user for
		/// a department and returns that department's next counter value. The barcode is the number
		/// alone, with the department choosing only which counter to increment.
		/// </summary>
		string GetNewBarcode(string Designation,string Fournisseur)
		{
			String str;
			// Loaded only once; when Departements.txt cannot be read (non-zero error), three
			// built-in names are used instead.
			if (m_SysazoDepartement == null)
			{ 
                m_SysazoDepartement = new List<string>();
                int err  = SoltiFile.FileToStringList("Departements.txt", m_SysazoDepartement);

				if (err != 0)
					m_SysazoDepartement = new List<string> { "DEP1" , "VRD", "CEA" };
			}
			// verifier si il n'y a pas déja ce barcode dans la base
			str = GetExistingBarcode(Designation, Fournisseur);
			// InsertData executes each row as soon as it is built, so a later line with the same
			// pair finds this barcode and skips the dialog.
			if (str != null)
				return str;

			// afficher la liste des départements
			SoltiSelectForm frm = new SoltiSelectForm();
			// The dialog is modal, so the import stops on this line until a department is chosen.
			frm.Set(m_SysazoDepartement);
			frm.SetText("Departement for " + Designation + " " + Fournisseur);
			frm.ShowDialog();

			// rechercher la dernière valeur dans le persistant
			string fname = frm.GetString() +".txt";
			// The counter is incremented before it is read, so the value returned is the one after
			// the increment: a counter at 41 in VRD.txt returns "42".
			Persistant.Increment(fname);
			int val =Persistant.GetInt(fname);
			return val.ToString();
		}
        /// <summary>
        /// Sets Commande on one t_data row. The ID string is appended without quotes and must be
        /// numeric text.
        /// </summary>
        public int UpdateCommandeDratatro(string commande, string ID)
        {
            string buff = "UPDATE t_data SET Commande = '" + EscapeQuotes(commande) + "'";

            // Only the commande value is escaped; ID is used as given.
            buff += " WHERE ID = " + ID + ";";
            return NonQuery(buff);


        }
        /// <summary>
        /// Turns one ZALRENO line into an INSERT for nine t_data columns, or returns null when the
        /// line is to be skipped. Fields are read at offsets from the token holding the NoDA.
        /// </summary>
        string	InsertSysazo(string Line)
        {
            //            0       1   2                           3 4
            //model;  ;   Simple 1P                   ; ;0,00;142886;"4121330";40.0000;9269.30;0.00;610//800;

            if (!Line.Contains("HG"))
            {
                return null;
            }

            // Double quotes are removed before splitting, so a quoted field such as "4121330"
            // becomes a plain token.
            Line = Line.Replace("\"", "");
            string[] Token = Line.Split(';');
            if (!SysazoLineIsOK(Token))
            {
                return null;
            }


            string SQL = "INSERT INTO t_data (NbrColis,NoDA,NoFacture,Barcode, Designation,Fournisseur,Quantite, Unite, Fichier)";
            SQL += " Values (";

            // NbrColis
            // T[3]
            int pos = 3;
            // Token[3] is always present here, since SysazoLineIsOK rejects lines with fewer than
            // 4 tokens.
            SQL = SQL + "'" + EscapeQuotes(Token[pos]) + "'" + ",";

            // +7 pour  NoDAFournisseur
            pos += 7;

            // NoBon
            // qq fois T[11]
            if (pos >= Token.Length || !Token[pos].Contains("HG"))
            {
                // When token 10 is missing or lacks "HG", the first token containing "HG" becomes
                // the NoDA position instead.
                for (int i = 0; i < Token.Length; i++)
                {
                    if (Token[i].Contains("HG"))
                    {
                        pos = i;
                        break;
                    }
                }
                // pas de Num

                if (!Token[pos].Contains("HG"))
                {
                    if (!Line.Contains("Total"))
                    {
                        MessageBox.Show("Ligne " + m_LineNumber.ToString() + "\r\nImpossible de localiser le NoDA\r\n" + Line);
                    }

                    return null;
                }
            }
            // une ligne trop courte n'a pas toutes les colonnes lues ci-dessous
            if (pos + 8 >= Token.Length)
                return null;
            // From here the fields sit at fixed offsets from the NoDA: NoFacture at +2,
            // designation at +3, supplier at +4, quantity at +7 and unit at +8. With the NoDA at
            // 10, the unit is token 18, so the line needs at least 19 tokens.
            SQL = SQL + "'" + EscapeQuotes(Token[pos]) + "'" + ",";
            // The token right after the NoDA is skipped.
            pos += 2;
            // NoFacture

            SQL = SQL + "'" + EscapeQuotes(Token[pos]) + "'" + ",";
            pos++;

            // barcode			
            string Barcode;
            // Commas in the designation become periods before the barcode lookup, so the stored
            // and the looked-up designation are the same text.
            string Designation = Token[pos];
            // virgule a la place du point
            Designation = Designation.Replace(",", ".");
            // Supplier follows the designation; the quantity is three tokens further on.
            pos++;
            string Fournisseur = Token[pos];
            pos += 3;
            // May open the department dialog, see GetNewBarcode.
            Barcode = GetNewBarcode(Designation, Fournisseur);
            SQL = SQL + "'" + EscapeQuotes(Barcode) + "'" + ",";

            // Designation
            SQL = SQL + "'" + EscapeQuotes(Designation) + "'" + ",";
            // Fournisseur
            SQL = SQL + "'" + EscapeQuotes(Fournisseur) + "'" + ",";

            // quantité, 
            SQL = SQL + "'" + EscapeQuotes(Token[pos]) + "'" + ",";
            pos++;
            // unité
            SQL = SQL + "'" + EscapeQuotes(Token[pos]) + "'" + ",";

            // fichier
            SQL = SQL + "'" + EscapeQuotes(m_FileName) + "'";

            // Nine values in the order of the column list above, the last being m_FileName.
            SQL += ");";
            return SQL;
        }
        /// <summary>
        /// Inserts one imported line into t_data and returns NonQuery's result, or 1234 when a
        /// ZALRENO line is skipped without any SQL being run.
        /// </summary>
        public int InsertData(string line, bool Reset)
        {
            // Tabs are treated as separators, so tab- and semicolon-separated files split the same
            // way.
            line = line.Replace('\t', ';');
            // Under SELMEDOR all commas become periods before splitting; commas are never
            // separators here.
            if (CConfig.Custom == CConfig.OEM.SELMEDOR)
                line = line.Replace(',', '.');

            string[] Token;


            // ZALRENO lines are parsed by InsertSysazo instead of being mapped onto Format's
            // columns.
            if (CConfig.Custom == CConfig.OEM.ZALRENO)
            {
                string req = InsertSysazo(line);

                if (req == null)
                    return 1234;
                return NonQuery(req);
            }



            // Blank cells in the first three columns can be filled from earlier lines, as set up
            // by InitDataClone; indexes 3 to 5 are not used here.
            Token = line.Split(';');

            // on clone la valeur precedente
            if (last_clone_required[0])
                DataClone(Token, 0);

            if (last_clone_required[1])
                DataClone(Token, 1);

            if (last_clone_required[2])
                DataClone(Token, 2);


            // Tokens beyond Format.NbCol are ignored, and a shorter line inserts only the columns
            // it has.
            int nCols = Token.Length;

            if (nCols > Format.NbCol)
                nCols = Format.NbCol;
            

            string strCmd = "INSERT INTO t_data (";
            for (int i = 0; i < nCols; i++)
            {
                string COLNAME = "";
                if (Reset)
                {

                    // With Reset the token index is the column index; otherwise token 0 goes to
                    // column 1, one place further on.
                    COLNAME = Format.NameCol(i, "t_data");
                }
                else
                {
                    COLNAME = Format.NameCol(i + 1, "t_data");
                }
                // A null name leaves the column out of the list while its value is still written
                // below, so the lists match only when every index has a name.
                if (COLNAME != null)
                {
                    strCmd = strCmd + COLNAME + ",";
                }
            }

            // The loop leaves a trailing comma before the closing bracket, and the replacement
            // below removes it.
            strCmd += ") VALUES (";
            // filtrage des , en trop 
            strCmd = strCmd.Replace(",) VALUES", ") VALUES");
            

            for (int i = 0; i < nCols; i++)
            {
                // Doubles quotes and strips unwanted characters; a null token from DataClone
                // becomes "".
                Token[i] = FilterSimpleLine(Token[i]);
                // Under SOLNOFEN, values starting with a digit get the decimal point turned into a
                // comma: "12.5" becomes "12,5"; no length limit is applied in this case.
                if (CConfig.CUSTOM(CConfig.OEM.SOLNOFEN))
                {
                    string buff = Token[i];
                    if (Tools.IsValidString(buff) && Tools.IsNum(buff[0].ToString()))
                        Token[i] = Token[i].Replace(".", ",");
                }
                else
                {
                    // Other customs cut values to 127 characters to fit the VARCHAR(128) columns
                    // created by Create.
                    if (Token[i].Length > 127)
                    {
                        Token[i] = Token[i].Substring(0, 127);
                    }
                }
                // Tokens are already escaped by FilterSimpleLine, so they are quoted here without
                // EscapeQuotes.
                strCmd = strCmd + "'" + Token[i] + "'";
                if (i != (nCols - 1))
                {
                    strCmd += ",";
                }
            }
            strCmd += ");";
          
            return NonQuery(strCmd);
        }

        /// <summary>
        /// Inserts a row from column/value pairs, skipping any key equal to ID whatever its case,
        /// so the table assigns the ID. Keys go in unchanged as column names; values are escaped.
        /// </summary>
        public int InsertData(Dictionary<string, string> line)
        {
            
            

            string strCmd = "INSERT INTO t_data (";
            Boolean first = true;
            foreach (KeyValuePair<string, string> kvp in line)
            {
                // The same skip test is used in both loops, so names and values stay paired by
                // position.
                if (kvp.Key.ToUpper() == "ID")
                    continue;
                if (!first)
                    strCmd += ", ";
                strCmd += kvp.Key;
                first = false;
            }
            strCmd += ") VALUES (";
            first = true;
            // Second walk over the same unchanged dictionary, writing values in the order the
            // names were written.
            foreach (KeyValuePair<string, string> kvp in line)
            {
                if (kvp.Key.ToUpper() == "ID")
                    continue;
                if (!first)
                    strCmd += ", ";
                strCmd = strCmd + "'" + EscapeQuotes(kvp.Value) + "'";
                first = false;
            }
            strCmd += ")";
            return NonQuery(strCmd);
        }
        /// <summary>
        /// Runs the query on the separate GsmLib connection and takes the first value as barcode
        /// and the second as quantity; on any exception the message goes to m_ErrorMsg and null is
        /// returned.
        /// </summary>
        public F_BatchSODA.SODABatchClass GetValueBatch(string MySQLCmd)
        {
            F_BatchSODA.SODABatchClass batchClass = new F_BatchSODA.SODABatchClass();
            try
            {
                // m_GSM is opened and closed around this single read, apart from the inherited
                // connection.
                m_GSM.Open(null);
                List<object> array = m_GSM.ExecuteReader(MySQLCmd);
                m_GSM.Close();
                batchClass.barcode = array[0].ToString();
                batchClass.quantity = Tools.ConvToInt(array[1]);
            }
            catch (Exception ex)
            {
                // Fewer than two values also end here, through an index error.
                m_ErrorMsg = ex.Message;
                batchClass = null;
            }
            return batchClass;
        }
        /// <summary>
        /// Connection used only by GetValueBatch, separate from the connection inherited from
        /// LibSQL.
        /// </summary>
        private GsmLib.LibGSM m_GSM = new GsmLib.LibGSM();

        /// <summary>
        /// Returns the id of a t_data row whose named column equals Ref, or 0 when GetValue gives
        /// null. The column name is concatenated into the text while Ref is bound to the ?
        /// placeholder.
        /// </summary>
        public int GetID(string Ref, string Col,bool entier=false)
        {
            // As a parameter, the reference matches a text or a whole number column alike.
            object value = GetValue("SELECT id FROM t_data WHERE " + Col + "= ?", true, Ref);

            if (value == null)
            {
                return 0;
            }
            return SoltiLib.Tools.ConvToInt(value);
        }

        /// <summary>
        /// Reads one column of the row with this ID and converts it with ConvToInt; the column name
        /// goes straight into the SQL.
        /// </summary>
        public int GetQuantity(int ID , string Col)
        {
            string strMySQLCmd = "SELECT " + Col + " FROM t_data WHERE ID=" + ID.ToString();
            object value = GetValue(strMySQLCmd, true);
            return Tools.ConvToInt(value);
        }

        /// <summary>
        /// Runs the query through ExecReadLine and returns each value as a string; a null result
        /// gives an empty list, never null.
        /// </summary>
        public List<string> GetMyStringListSODA(string strCmd)
        {
            List<object> array = ExecReadLine(strCmd);
            List<string> myListObject = new List<string>() ;
            if (array != null)
            {
                foreach (object value in array)
                {
                    myListObject.Add(value.ToString());
                }
            }
            return myListObject;
        }

        /// <summary>
        /// True when at least one t_data row has this barcode in the column named by
        /// Format.Barcode; the value is bound to the placeholder.
        /// </summary>
        public bool     AlreadyExists(string Barcode)
        {
            List<object> liste = ExecReadLine("SELECT * FROM t_data WHERE "+ Format.Barcode + " = ?", Barcode);
            return (liste != null && liste.Count > 0);
        }




        /// <summary>
        /// Reads the full t_data row of this ID and renders each column after the first as an SQL
        /// literal led by a comma, for InsertLogbookRequest. With values [7, "3,5", "", "abc"] and
        /// types INT, REAL, DATE, VARCHAR, the result is ",3.5,'&lt;now&gt;','abc'".
        /// </summary>
        private string  GetAllValues(int ID)
        {
          
            string all_values = "";
            List<string> Data = new List<string>();
            Data = GetMyStringListSODA("SELECT * FROM t_data WHERE ID=" + ID.ToString());
            if (Data == null)
            {
                return all_values;
            }
            // Index 0, the row's first column, is skipped, since InsertLogbookRequest writes the
            // ID itself.
            int index = 0;
            foreach (string val in Data)
            {
                if (index != 0)
                {
                    string new_val = "";
                    // Format.m_Type is indexed like the row, so its entries must follow t_data's
                    // column order, index 0 included.
                    switch (Format.m_Type[index])
                    {
                        case "REAL":
                        case "INT":
                            if (val == "")
                            {
                                new_val = "0";
                                break;
                            }
                            // Numbers are written unquoted with a period as decimal separator; an
                            // empty value becomes 0.
                            new_val = val.Replace(',', '.');
                            break;
                        case "DATE":
                            if (val == "")
                            {
                                // An empty date is replaced by the current time, formatted with
                                // the current culture's default.
                                new_val = "'" + DateTime.Now.ToString() + "'";
                                break;
                            }
                            new_val = "'" + FilterSimpleLine(val,false) + "'";
                            break;
                        default: // varchar
                            new_val = "'" + FilterSimpleLine(val,false) + "'";
                            break;
                    }

                    // Every value, the first included, is led by a comma.
                    all_values += "," + new_val;
                }
                index++;
            }
            return all_values;
        }

        /// <summary>
        /// Fonction generique pour retourner les labels et les valeurs
        /// </summary>
        /// <param name="colName">Nom de colonne de reference</param>
        /// <param name="value"> valeur de cette colonne</param>
        /// <param name="Base">Table A ou B </param>
        /// <returns></returns>
        public Dictionary<string, string> GetSodaKeyValue(string colName,string value, char Base = 'A')
        {
            // Returns one t_data row as a column-to-value map, using table A or B; null when the
            // number of values differs from the number of labels. Duplicate labels would make Add
            // throw.
            Dictionary<string, string> retour = new Dictionary<string, string>();
            // utilisation du soltilib
            List<string> labels = GetColumnsNameFromTable("t_data",Base);

            string cmd = "SELECT * FROM t_data WHERE "+ colName +"='" + value  + "'";

            // For ID every single quote is removed from the command, including any inside value,
            // so the number is compared as an integer.
            if (colName.ToUpper() == "ID")
                cmd = cmd.Replace("'", ""); // on enleve la quote car ID est un entier
            List<string> values = new List<string>() ;
            if (Base == 'B')
                values = Tools.ConvObjListToStringList(GetMyListObjectB(cmd));
            else
                values = Tools.ConvObjListToStringList(GetMyListObject(cmd));
            // Values are paired with labels by position, so both must come in table column order.
            if (values.Count != labels.Count)
                return null;
            for (int i = 0; i < labels.Count; i++)
                retour.Add(labels[i], values[i]);
            return retour;

        }
        /// <summary>
        /// One t_custom row in the SOLNOFEN layout, filled by GetCustom and written by InsertCustom
        /// and UpdateCustom; every field except ID is text.
        /// </summary>
        public class CAnomalie
        {
            public int ID;
            public string Type;
            public string Gamme;
            public string Produit;
            public string IMEI;
            public string SERIE;
            public string Magasin;
            public string DateAnomalie;
            public string Detail;
            public string EnvoiCEAT;
            public string DateCEAT;
            public string Tracking;
            public string DateRetour;

            public string Enseigne;

        }

        /// <summary>
        /// One enseigne line of the anomaly report; the report passes the product name as g, so
        /// gamme holds the product.
        /// </summary>
        class CSolnofenStats
        {
            /// <summary>
            /// Printed first, under the PRODUIT column of Title.
            /// </summary>
            public string gamme = "";
            public string enseigne = "";
            /// <summary>
            /// Defaults of 100 are overwritten by the report before the line is written.
            /// </summary>
            public int parc = 100;
            public int ratioparc = 100;
            public int cumul ;

            public int anomaliesweek;
            public int anomaliescumul;
            public int anomaliesparmois;
            public int ratioenseigne;
            public int ratioanomaliesparc;

            public int vol;
            public int secu;
            public int produit;

            public CSolnofenStats(string g, string e)
            {
                gamme = g;
                enseigne = e;
            }

            /// <summary>
            /// Nine semicolon-terminated fields in the order of Title: product, enseigne, park,
            /// park ratio, anomalies, anomalies per park, then vol, secu and produit counts.
            /// </summary>
            public string ToMyString()
            {

                string Ofile = "";
                Ofile += gamme +
                     ";" + enseigne +
                     ";" + parc.ToString() + ";" +
                     ratioparc.ToString()
                     + ";" + anomaliescumul.ToString() 
                     ;
                Ofile += ";" +
                (ratioanomaliesparc).ToString() ;
                Ofile += ";" + vol.ToString() + ";" + secu.ToString() + ";" + produit.ToString() + ";";

                return Ofile;
            }
            /// <summary>
            /// Header of the anomaly report; the TOTAL line written by
            /// CustomSolnofenSyntheseAnomalies follows the same nine columns.
            /// </summary>
            static public string Title()
            {
                string Ofile = "PRODUIT;A_ENSEIGNE;B_PARC;C_RATIO;D_ANOMALIES;";
                Ofile += "E_RATIO/PARC;F_VOLS;G_SECU;H_PRODUIT;";
                return Ofile;
            }

        }

    /// <summary>
    /// Operation recorded in a logbook entry; InsertLogbookRequest stores the member's name as
    /// text, and under PRIRONEX only New, Input and Output are written.
    /// </summary>
    public enum LogType
    {
        None,
        New,
        Change,
        Delete,
        Input,
        Output,
        Other
    }

    /// <summary>
    /// One t_custom row in the GORILLA layout, filled by GetCustomImmo and written by
    /// InsertCustomImmo and UpdateCustomImmo; dates stay DateTime and amounts decimal until
    /// converted for SQL.
    /// </summary>
    public class CImmo
    {
	    public int ID;
        public String CodeBarres;
        public String NoContrat;
        public String NoSerie; // et num fournisseur
        public String RefFournisseur;
        public String NoFacture;
        public String Garantie;

        public DateTime DateAchat;
        public String TypeAmort;
        public DateTime DebutAmort;

        public DateTime FinAmort;
        public String CodeImmmo;

        public decimal PrixAchatHT;
        public decimal PrixAchatTTC;
        public decimal Amortissement;

        public decimal Solde;
        public decimal VNC;




    }
    }
}
