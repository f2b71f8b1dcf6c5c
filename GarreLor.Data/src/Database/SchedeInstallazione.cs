/*
 * Holds a brand, model and document triple for an installation sheet, read-only after
 * construction; two instances are equal only when all three strings match exactly.
 */
using System;
using System.Data.Objects;
using GeneralDataLibrary;

namespace GarreLor.Database {
    public class SchedeInstallazione : IEquatable<SchedeInstallazione> {
        private string marca = "", modello = "", documento = "";

		public SchedeInstallazione(string marca, string modello, string documento) {
			this.marca = marca;
			this.modello = modello;
			this.documento = documento;
		}

		public string Marca {
			get { return marca; }
		}

		public string Modello {
			get { return modello; }
		}

		public string Documento {
			get { return documento; }
		}

		public bool Equals(SchedeInstallazione other) {
			if (marca == other.marca && modello == other.modello && documento == other.documento)
				return true;
			return false;
		}
    }
}
