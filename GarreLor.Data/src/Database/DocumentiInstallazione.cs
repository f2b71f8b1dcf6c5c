/*
 * Describes an installation document stored in a repository under category and brand folders. The
 * constructor splits a relative path into file name, category and brand, and records whether the
 * path had that shape. Complete_Local_Name joins the parts back together under the repository, and
 * Local_Name_Exist and MD5 both read that file.
 */
using System;
using System.IO;
using GeneralDataLibrary;

namespace GarreLor.Database {
	public class DocumentiInstallazione : IEquatable<DocumentiInstallazione> {
		private bool check_file_name = false;
		private string cartella_repository = "", nome_file = "", cartella_categoria = "", cartella_marca = "", md5 = "";

		public DocumentiInstallazione(string cartella_repository, string nome_file) {
			this.cartella_repository = cartella_repository;
			this.nome_file = Path.GetFileName(nome_file);
			var cartella = Path.GetDirectoryName(nome_file);
			// Only a relative path with exactly two non-blank folders, category\brand\file, is
			// accepted; GetDirectoryName gives it back with the platform's separator (under Mono
			// with MONO_IOMAP, "category/brand"). A path with no folder makes GetDirectoryName
			// return an empty string or null; null throws here.
			var cartella_parsed = cartella.Split('\\', Path.DirectorySeparatorChar);
			if (cartella_parsed.Length == 2 && cartella_parsed[0].Trim()!=string.Empty && cartella_parsed[1].Trim()!=string.Empty) {
				cartella_categoria = cartella_parsed[0];
				cartella_marca = cartella_parsed[1];
				check_file_name = true;
			} else {
				check_file_name = false;
			}
		}

		/// <summary>
		/// Parses the practice's DocumentazioneInstallazione path the same way as the other
		/// constructor.
		/// </summary>
		public DocumentiInstallazione(string cartella_repository, tblPratiche pratica) : this(cartella_repository, pratica.DocumentazioneInstallazione) { }

		public bool Check_File_Name {
			get { return check_file_name; }
		}

		public string Nome_File {
			get { return nome_file; }
		}

        public string Cartella_Categoria {
            get { return cartella_categoria; }
        }

		public string Cartella_Marca {
			get { return cartella_marca; }
		}

		public string Complete_Local_Name {
            // When Check_File_Name is false, category and brand stay empty, so the path becomes
            // repository plus file name.
            get { return Path.Combine(cartella_repository, Path.Combine(cartella_categoria, Path.Combine(cartella_marca, nome_file))); }
        }

		public bool Local_Name_Exist {
			get { return File.Exists(Complete_Local_Name); }
		}

		public string MD5 {
			get {
				// Once md5 holds a non-empty value, it is returned without reading the file again.
				if(md5!=string.Empty)
					return md5;
				if (GeneralLibrary.GetMd5(Complete_Local_Name, out md5))
					return md5;
				return string.Empty;
			}
		}

		/// <summary>
		/// Documents compare equal when their file names match, whatever their folders.
		/// </summary>
		public bool Equals(DocumentiInstallazione other) {
			if (nome_file == other.nome_file)
				return true;
			return false;
		}

		public static string GetDocumentoInLingua(string nome_file_base, int lcid) {
			string extension = Path.GetExtension(nome_file_base);
			// For example, "dir\manual.pdf" with lcid 1040 gives "dir\manual_1040.pdf", and the
			// separator is always a backslash.
			return string.Format("{0}\\{1}_{2}{3}", Path.GetDirectoryName(nome_file_base), Path.GetFileNameWithoutExtension(nome_file_base), lcid, extension);
		}
	}
}
