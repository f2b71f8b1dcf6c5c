/*
 * Describes a diagnostic system file for one diagnosis version, built from raw values or from a
 * tblSistemi row. Complete_Local_Name nests the folder, the version and the system name under the
 * repository. FTP_Complete_Path joins the folder and the system name with a slash. Sistema_Exist
 * and MD5 both read the local file.
 */
using System;
using System.Data.Objects;
using System.IO;
using GeneralDataLibrary;

namespace GarreLor.Database {
    public class Sistemi : IEquatable<Sistemi> {
		private string cartella_repository = "", sistema = "", versione_diagnosi = "", cartella = "", md5 = "";
		private int id_versione_diagnosi;

		public Sistemi(string cartella_repository, string sistema, string versione_diagnosi, string cartella, int id_versione_diagnosi) {
			this.cartella_repository = cartella_repository;
			this.sistema = sistema;
			this.versione_diagnosi = versione_diagnosi;
			// Removing every '/' turns a path such as "a/b" into the single folder name "ab".
			this.cartella = cartella.Replace("/", "");
			this.id_versione_diagnosi = id_versione_diagnosi;
		}

		public Sistemi(string cartella_repository, tblSistemi sistema) {
			this.cartella_repository = cartella_repository;
			this.sistema = sistema.Sistema;
			this.versione_diagnosi = sistema.VersioneDiagnosi;
			// With no linked version row, the folder stays empty and the ID stays 0.
			if (sistema.tblVersioniDiagnosi != null) {
				this.cartella = sistema.tblVersioniDiagnosi.Path.Replace("/", "");
				this.id_versione_diagnosi = sistema.tblVersioniDiagnosi.ID;
			}
		}

		public int ID_Versione_Diagnosi {
			get { return id_versione_diagnosi; }
		}
		public string Sistema {
			get { return sistema; }
		}

		public string Versione_Diagnosi {
			get { return versione_diagnosi; }
		}

		public string Cartella {
			get { return cartella; }
		}

		public string Complete_Local_Name {
			get { return Path.Combine(cartella_repository, Path.Combine(cartella, Path.Combine(versione_diagnosi, sistema))); }
		}

		public string FTP_Complete_Path {
			get { return string.Format("{0}/{1}", cartella, sistema); }
		}

		public bool Sistema_Exist {
			get { return File.Exists(Complete_Local_Name); }
		}

		public string MD5 {
			get {
				if (md5 != string.Empty)
					return md5;
				if (GeneralLibrary.GetMd5(Complete_Local_Name, out md5))
					return md5;
				return string.Empty;
			}
		}

		/// <summary>
		/// Equality uses only the system name and the version ID, not the folder or the repository.
		/// </summary>
		public bool Equals(Sistemi other) {
			if (this.Sistema == other.Sistema && this.ID_Versione_Diagnosi == other.ID_Versione_Diagnosi)
				return true;
			return false;
		}
    }
}
