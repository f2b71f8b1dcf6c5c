/*
 * Named integer codes for the data layer, each member pinned to an explicit value so casts to and
 * from stored integers do not shift if members are reordered. Several enums are two-valued
 * switches using 0 and 1, with 0 on the first-listed member. The rest start at 1, so for those
 * default(T), which is zero, matches no named member.
 */
using System.Linq.Expressions;

namespace GarreLor.Database
{
	public enum DatiConsumiInseribiliEnum {
		Non_Inseribili = 0,
		Inseribili = 1,
	}
	
	/// <summary>
	/// Values jump from 2 to 4 and no member has 3, so casting 3 yields an unnamed value rather
	/// than failing.
	/// </summary>
	public enum IDCategorieVeicoliEnum {
		Auto = 1,
		Camion = 2,
		VeicoliLeggeri = 4,
	}
	
	public enum IDEsitiCollaudoEnum {
		Success = 1,
		Error = 2,
		Warning = 3,
	}
	
	public enum IDFamiglieArticoliEnum {
		LORRATIX2 = 1,
		LORRATIX2nano12v = 2,
		LORRATIX2nano24v = 3,
		Kit_TRFID = 4,
		Kit_BloccoMotore = 5,
		Kit_SensoreTemperatura = 6,
		Cavi = 7,
		SmartCard_MIFARE = 8,
		ChiaveIButton = 9,
		KitIButton = 10,
		TTK = 11,
		PMAMachineTablet = 12,
	}
	
	public enum IDStatiInstallatoreEnum {
		Active = 1,
		Deleted = 2,
	}
	
	public enum IDStatiPraticaEnum {
		Generata = 1,
		Autorizzata = 2,
		Aperta = 3,
		Completata = 4,
		Sospesa = 5,
		Chiusa = 6,
		Annullata = 7,
		SN_time_lock = 8,
	}
	
	public enum IDTipoCarburanteEnum {
		Benzina = 1,
		Diesel = 2,
		GPL = 3,
		Metano = 4,
		Elettrica = 5,
	}
	
	public enum IDTipoStatoParametroEnum {
		Parametro = 1,
		Stato = 2,
	}
	
	public enum IDTipologiePraticaEnum {
		FirstInstallation = 1,
		Service = 2,
		Remove = 3,
		TrasferimentoMono = 4,
		TrasferimentoMulti = 5,
	}
	
	public enum RichiestaOdometroEnum {
		Non_Obbligatori = 0,
		Obbligatori = 1,
	}
	
	public enum SNSbloccatiEnum {
		Bloccati = 0,
		Sbloccati = 1,
	}
	
	public enum TargaBloccataEnum {
		Bloccata = 0,
		Sbloccata = 1,
	}
}
