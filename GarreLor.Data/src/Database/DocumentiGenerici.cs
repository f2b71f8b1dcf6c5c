using System;
using System.IO;
using GeneralDataLibrary;

namespace GarreLor.Database {
	public class DocumentiGenerici {
		private string cartella_repository = "", nome_file = "", cartella = "", offset_cartella = "", md5 = "";

		public DocumentiGenerici(string nome_file, string offset_cartella) {
			// The repository starts empty and must be set through Cartella_Repository before the
			// full path points anywhere but relative to the current folder.
			this.cartella_repository = "";
			this.offset_cartella = offset_cartella;
			this.nome_file = Path.GetFileName(nome_file);
			this.cartella = Path.GetDirectoryName(nome_file);
		}

		/// <summary>
		/// Without an offset the offset stays empty, so the folder is used unstripped.
		/// </summary>
		public DocumentiGenerici(string nome_file) {
			this.cartella_repository = "";
			this.nome_file = Path.GetFileName(nome_file);
			this.cartella = Path.GetDirectoryName(nome_file);
		}

		public string Nome_File {
			get { return nome_file; }
		}

		public string Cartella {
			get { return cartella; }
		}

		public string Offset_Cartella {
			get { return offset_cartella; }
		}

		public string Complete_Local_Name {
			get {
				string my_cartella = Cartella;
				// The offset prefix is removed so the stored folder maps under the repository;
				// "docs\x" with offset "docs" leaves "\x", whose leading separator is dropped, or
				// Path.Combine would take it as rooted and drop the repository. Cartella comes from
				// GetDirectoryName, with the platform's separator (under Mono with MONO_IOMAP,
				// "GarreLor/resources"): so is the offset.
				string my_offset = Offset_Cartella.Replace('\\', Path.DirectorySeparatorChar);
				if (my_offset != string.Empty && my_cartella.StartsWith(my_offset))
					my_cartella = my_cartella.Substring(my_offset.Length).TrimStart(Path.DirectorySeparatorChar);
				return Path.Combine(cartella_repository, Path.Combine(my_cartella, nome_file));
			}
		}

		public bool Local_Name_Exist {
			get { return File.Exists(Complete_Local_Name); }
		}

		public string Cartella_Repository {
            get { return cartella_repository; } 
            set { cartella_repository = value; }
        }

		public string MD5 {
			get {
				// Cached after the first success; failures are recomputed on each read.
				if (md5 != string.Empty)
					return md5;
				if (GeneralLibrary.GetMd5(Complete_Local_Name, out md5))
					return md5;
				return string.Empty;
			}
		}
	}
}
