#!/usr/bin/env python3
"""Stand-in for the LORRATIX2 device: the vehicle unit that the SyraVio library drives over a serial line.

It opens a pseudo-terminal and links the terminal's name at the path given on the command line; the
program opens that path as its serial port (under Mono with LD_PRELOAD=libptyshim.so, see ptyshim.c).
It answers from its own state (serial number, IMEI, settings, clock, the files it holds and receives,
the TBUS kits on its bus, its GPS, its flash) the two protocols of the library:
  - text lines (LORRATIX2SerialParser): "<command>[=<parameters>]" CR LF in; "<NAME>[,<field>...]"
    CR LF out, or "ERR,<code>" when the command fails; after EXT_GPSON, NMEA sentences once a second.
  - bootloader frames (LORRATIXLoaderSerialParser): 02 02 ADDR LEN CMD FLAG DATA CRC in,
    02 02 ADDR LEN CMD ERR DATA CRC out; CRC-16 0x1021 seeded 0xAA55 over ADDR..DATA, high byte
    first. A frame whose CRC is wrong gets no answer.
The serial speed plays no part on a pseudo-terminal: SETBAUD is stored, nothing else.

Usage: python3 lorratix2_sim.py <pty path> [serial number]
SIGTERM or SIGINT stops it and removes the link; SIGUSR1 tilts the unit 20 degrees about its X axis
(as a hand would on the bench) or sets it back level.
"""
import base64
import datetime
import math
import os
import select
import signal
import sys
import time
import tty

# Error codes of the text replies
ERR_COMANDO, ERR_FILE, ERR_PACCHETTO, ERR_TBUS, ERR_STATO = 1, 2, 3, 4, 5
# Bootloader error codes (LORRATIX_LOADER_ERROR_CODE)
EMSGLEN, EBADF, ENOIMPL, EOUTOFBOUNDS = 0x01, 0x02, 0x0B, 0x0F

STATI = ["STARTUP", "WAIT_CLOCK", "JUST_CLOCK", "WAIT_FRST_CONNECT", "INIT_SEQ", "FRST_CONNECT",
         "WAIT_CONNECT", "JUST_CONNECT", "WAIT_VTMRDY", "JUST_VTMRDY", "VTM_READY"]
SECONDI_PER_STATO = 0.25   # the modem reaches VTM_READY 2.5 s after power-on
FIX_DOPO = 2.0             # seconds from GPS on (or reset) to the 3D fix
DIM_PACCHETTO = 88         # Base64 characters in one PCK packet, as the library sends them
DIM_FLASH, DIM_SETTORE = 0x80000, 0x4000
CFG_DEFAULT = {27: "0", 0x41: "1", 0x42: ""}
PIN = [0, 1, 2, 3, 4, 5, 6, 11, 12, 13, 14]   # GETPIN_PIN
SATELLITI = [(3, 62, 120, 44), (6, 45, 210, 41), (9, 30, 300, 38), (12, 71, 45, 46),
             (17, 18, 160, 33), (19, 25, 85, 36), (22, 52, 260, 42), (28, 10, 20, 29)]


class Errore(Exception):
    pass


def crc1021(dati, crc=0xAA55):
    for b in dati:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021 if crc & 0x8000 else crc << 1) & 0xFFFF
    return crc


def nmea(corpo):
    x = 0
    for c in corpo.encode():
        x ^= c
    return "$%s*%02X\r\n" % (corpo, x)


class Dispositivo:
    def __init__(self, scrivi):
        self.scrivi = scrivi
        self.acceso = time.time()
        self.numserie, self.imei, self.ccid = "LX2A00123", "356938035643809", "8939010000123456789"
        self.versione, self.os = "2.0.01.08", "LORRATIX2-OS"
        self.accel = (0.02, -0.01, 0.98)   # in G, lying level
        self.asse_invalido, self.veax = 0, [1, 2, 3]
        self.vtm, self.porta = "127.0.0.1", 5000
        self.apn = ["internet", "", "", ""]
        self.orologio = 0.0            # seconds added to this machine's clock (SETDATETIME)
        self.cfg = dict(CFG_DEFAULT)
        self.baud, self.bmagik, self.chiave, self.log, self.produzione = 115200, 0, False, False, False
        self.diag, self.fw_nano = False, "1.2.05"
        self.file = {"SECURITY.BIN": bytes(range(32)),
                     "EVENTI.LOG": b"2024-03-01 08:00:00 ACCENSIONE\r\n2024-03-01 08:00:05 GPS FIX\r\n"}
        self.ricezione = None          # (name, packets announced, packets received) during STP PUT
        self.invio = []                # Base64 packets of the file asked by STP GET
        self.tbus = {"94": {"sn": "TK300234", "fw": "1.04", "cfg": "", "sospeso": False},
                     "90": {"sn": "TK200871", "fw": "2.01"},
                     "95": {"sn": "TS300112", "fw": "1.10", "temperatura": 4.5}}
        self.gps, self.fix_da, self.prossima_frase = False, 0.0, 0.0
        self.flash, self.loader_aperto = bytearray(b"\xff" * DIM_FLASH), False

    # ---- link ---------------------------------------------------------------------------------
    def ricevi(self, buf):
        """Takes what arrived, answers each whole line or frame, returns the rest."""
        while buf:
            if buf[0] == 0x02:
                if len(buf) < 4:
                    return buf
                fine = 6 + buf[3]
                if len(buf) < fine:
                    return buf
                self.frame(buf[:fine])
                buf = buf[fine:]
            else:
                i = buf.find(b"\n")
                if i < 0:
                    return buf
                riga = buf[:i].decode("ascii", "replace").strip()
                buf = buf[i + 1:]
                if riga:
                    self.scrivi(self.risposta(riga).encode("ascii") + b"\r\n")
        return buf

    def risposta(self, riga):
        nome, uguale, par = riga.partition("=")
        gestore = getattr(self, "cmd_" + nome, None)
        try:
            if gestore is None:
                raise Errore(ERR_COMANDO)
            campi = gestore(par if uguale else None)
        except Errore as e:
            return "ERR,%d" % e.args[0]
        except (ValueError, IndexError, KeyError, TypeError):
            return "ERR,%d" % ERR_COMANDO
        return ",".join([nome] + [str(c) for c in (campi or [])])

    # ---- identity, status, settings -----------------------------------------------------------
    def cmd_VER(self, p): return [self.versione, self.os]
    def cmd_RSERIE(self, p): return [self.numserie]
    def cmd_RIMEI(self, p): return [self.imei]
    def cmd_CCID(self, p): return [self.ccid]
    def cmd_CSQ(self, p): return [21]
    def cmd_EXT_LOGON(self, p): self.log = True
    def cmd_EXT_LOGOFF(self, p): self.log = False
    def cmd_SETKEYON(self, p): self.chiave = True
    def cmd_SETKEYOFF(self, p): self.chiave = False
    def cmd_INV_BMAGIK(self, p): self.bmagik = int(p)
    def cmd_SETBAUD(self, p): self.baud = int(p)
    def cmd_PROD_START(self, p): self.produzione = True
    def cmd_PROD_EXIT(self, p): self.produzione = False
    def cmd_GETPIN(self, p):
        if int(p) not in PIN:
            raise Errore(ERR_COMANDO)
        return [0]                     # on the bench every input pin reads low
    def cmd_GETADC(self, p):
        volt = {"EXT": 12.6, "BATTERY": 4.1}[p]
        return [p, int(volt * 1024 / 16.5), "%.2f" % volt]

    def cmd_STATUS(self, p):
        stato = STATI[min(len(STATI) - 1, int((time.time() - self.acceso) / SECONDI_PER_STATO))]
        return [stato, "PROD" if self.produzione else "NORMAL"]

    def cmd_OFF(self, p): self.gps = self.diag = False
    def cmd_REBOOT(self, p): self.cmd_OFF(p); self.acceso = time.time()

    def inclina(self):
        gx, gy, gz = self.accel
        a = math.radians(-20 if abs(gy) > 0.1 else 20)
        self.accel = (gx, gy * math.cos(a) - gz * math.sin(a), gy * math.sin(a) + gz * math.cos(a))

    def cmd_ACCELRD(self, p): return ["%.2f" % g for g in self.accel]
    def cmd_ACCELSV(self, p): pass
    def cmd_SETINVAX(self, p):
        # the axis that carries gravity is the one left out of motion detection
        self.asse_invalido = 1 + max(range(3), key=lambda i: abs(self.accel[i]))
        return [self.asse_invalido]
    def cmd_GETINVAX(self, p): return [self.asse_invalido]
    def cmd_VEAX(self, p):
        if p != "?":
            self.veax = [int(v) for v in p.split(",")[:3]]
        return self.veax

    def cmd_SETVTM(self, p):
        if p != "?":
            self.vtm, porta = p.split(",")
            self.porta = int(porta)
        return [self.vtm]
    def cmd_SETIPPORT(self, p):
        if p != "?":
            self.porta = int(p)
        return [self.porta]
    def cmd_SETAPN(self, p):
        if p != "?":
            self.apn = (p.split(",") + ["", "", ""])[:4]
        return self.apn

    def adesso(self):
        return datetime.datetime.now() + datetime.timedelta(seconds=self.orologio)
    def cmd_DATETIME(self, p): return [self.adesso().strftime("%H%M%S%d%m%y")]
    def cmd_SETDATETIME(self, p):
        nuova = datetime.datetime.strptime(p, "%H%M%S%d%m%y")
        self.orologio = (nuova - datetime.datetime.now()).total_seconds()

    def cmd_GETCFG(self, p): return [self.cfg[int(p)]]
    def cmd_SETCFG(self, p):
        ident, valore = p.split(",", 1)
        self.cfg[int(ident)] = valore
    def cmd_CFGDEF(self, p): self.cfg = dict(CFG_DEFAULT)
    def cmd_LOADCFG(self, p):
        # takes every "id=value" line of the .CFG files it holds
        for nome, dati in self.file.items():
            if nome.upper().endswith(".CFG"):
                for riga in dati.decode("latin-1").splitlines():
                    ident, uguale, valore = riga.partition("=")
                    if uguale and ident.strip().isdigit():
                        self.cfg[int(ident)] = valore.strip()
    def cmd_DIAGTEST(self, p): self.cfg[0x41] = "0" if p == "1" else "1"

    # ---- other commands that only act inside the unit --------------------------------------------
    def nulla(self, p): pass
    cmd_CALL = cmd_GETPOS = cmd_PI_START = cmd_PI_DOMAP = cmd_PI_MAP = cmd_CHKUPDT = cmd_TSERIE = nulla
    cmd_NVMSEND = cmd_NVMCLR = cmd_BOFF = cmd_GSMTEST = cmd_DIATEST = cmd_BTINIT = nulla

    # ---- files --------------------------------------------------------------------------------
    def cmd_DIR(self, p): return sorted(self.file)
    def cmd_DEL(self, p):
        if p not in self.file:
            raise Errore(ERR_FILE)
        del self.file[p]
    def cmd_FFSCLR(self, p):
        for nome in [n for n in self.file if n.upper().endswith(".CFG") or n.upper() == "SECURITY.BIN"]:
            del self.file[nome]

    def cmd_STP(self, p):
        destinazione, resto = p.split(":", 1)
        campi = resto.split(",")
        if campi[1] == "PUT":
            self.ricezione = (campi[0], int(campi[2]), [])
            return None
        if campi[0] not in self.file:
            raise Errore(ERR_FILE)
        testo = base64.b64encode(self.file[campi[0]]).decode("ascii")
        self.invio = [testo[i:i + DIM_PACCHETTO] for i in range(0, len(testo), DIM_PACCHETTO)]
        return [len(self.invio)]

    def cmd_PCK(self, p):
        numero, dati = p.split(",", 1)
        numero = int(numero)
        if dati == "GET":
            if not 1 <= numero <= len(self.invio):
                raise Errore(ERR_PACCHETTO)
            return [self.invio[numero - 1]]
        if self.ricezione is None or numero != len(self.ricezione[2]) + 1:
            raise Errore(ERR_PACCHETTO)
        nome, totale, pacchetti = self.ricezione
        pacchetti.append(dati)
        if numero == totale:
            self.file[nome] = base64.b64decode("".join(pacchetti))
            self.ricezione = None

    def cmd_UPDFWNANO(self, p):
        if p not in self.file:
            raise Errore(ERR_FILE)

    # ---- diagnosis through the nano -------------------------------------------------------------
    def cmd_STARTDIAG(self, p): self.diag = True
    def cmd_STOPDIAG(self, p): self.diag = False
    def cmd_RESETNANO(self, p): pass
    def cmd_BTHACTIVE(self, p): return [1 if self.diag else 0]
    def cmd_CHKNANOMODE(self, p): return [1 if self.diag else 2]
    def cmd_GETFWNANO(self, p):
        if not self.diag:
            raise Errore(ERR_STATO)
        return [self.fw_nano]

    def cmd_DIAGDOMAP(self, p):
        # the nano maps the system and leaves <system without version>_<plant>_<variant>.MAP
        if not self.diag:
            raise Errore(ERR_STATO)
        campi = p.split(",")
        sistema = campi[0].rsplit(".", 1)[0]
        nome = "_".join([sistema] + campi[1:-1]) + ".MAP"
        self.file[nome] = b"[Parametri]\r\nPARAMETRI=1,2,3,5,8\r\n[Stati]\r\nSTATI=1,2,4\r\n"

    # ---- TBUS kits ----------------------------------------------------------------------------
    def kit(self, indirizzo):
        if indirizzo.lower() not in self.tbus:
            raise Errore(ERR_TBUS)
        return self.tbus[indirizzo.lower()]

    def cmd_TBUSFWVER(self, p): return [self.kit(p)["fw"]]
    def cmd_TBUSUPDT(self, p):
        indirizzo, nome = p.split(",")
        self.kit(indirizzo)
        if nome not in self.file:
            raise Errore(ERR_FILE)

    def cmd_TBUSCMD(self, p):
        campi = p.split()
        indirizzo, comando, dati = campi[0], campi[1], campi[2:]
        kit = self.kit(indirizzo)
        risposta, stato = [], "00"
        if comando in ("02", "03"):
            risposta = ["%02X" % ord(c) for c in kit["sn"]]
        elif comando == "30" and "temperatura" in kit:
            valore = int(round((kit["temperatura"] + 40) * 10))
            risposta = ["01", "%02X" % (valore & 0xFF), "%02X" % (valore >> 8)]
        elif comando == "12" and "cfg" in kit:
            kit["cfg"] = " ".join(dati)
        elif comando == "10" and "sospeso" in kit:
            kit["sospeso"] = True
        else:
            stato = "05"
        return [" ".join([indirizzo, stato, comando] + risposta)]

    # ---- GPS ----------------------------------------------------------------------------------
    def cmd_EXT_GPSON(self, p):
        if not self.gps:
            self.gps, self.fix_da = True, time.time() + FIX_DOPO
    def cmd_EXT_GPSOFF(self, p): self.gps = False
    def cmd_GPSRST(self, p):
        # hot, warm or cold start: the fix comes back sooner or later
        tipo, modo = p.split(",")
        self.fix_da = time.time() + {"H": FIX_DOPO / 2, "W": FIX_DOPO, "C": 2 * FIX_DOPO}[modo]
    def cmd_GPSSTAT(self, p): return ["FIX" if self.gps and time.time() >= self.fix_da else "NOFIX"]

    def tick(self):
        adesso = time.time()
        if not self.gps or adesso < self.prossima_frase:
            return
        self.prossima_frase = adesso + 1.0
        fix = adesso >= self.fix_da
        utc = datetime.datetime.now(datetime.timezone.utc)
        ora = utc.strftime("%H%M%S.00")
        pos = "4528.1230,N,00911.4560,E" if fix else ",,,"
        frasi = ["GPTXT,01,01,02,ANTSTATUS=OK",
                 "GPRMC,%s,%s,%s,0.0,0.0,%s,,,A" % (ora, "A" if fix else "V", pos, utc.strftime("%d%m%y")),
                 "GPGGA,%s,%s,%d,%02d,1.1,122.0,M,47.0,M,," % (ora, pos, 1 if fix else 0, len(SATELLITI) if fix else 0),
                 "GPGSA,A,%d,%s,2.0,1.1,1.7" % (3 if fix else 1,
                                                ",".join(["%02d" % s[0] for s in SATELLITI] + [""] * 4 if fix else [""] * 12)),
                 "GPGLL,%s,%s,%s" % (pos, ora, "A" if fix else "V")]
        for n in range(0, len(SATELLITI), 4):
            gruppo = SATELLITI[n:n + 4]
            frasi.append("GPGSV,%d,%d,%02d,%s" % ((len(SATELLITI) + 3) // 4, n // 4 + 1, len(SATELLITI),
                                                 ",".join("%02d,%02d,%03d,%02d" % s for s in gruppo)))
        self.scrivi("".join(nmea(f) for f in frasi).encode("ascii"))

    # ---- bootloader ---------------------------------------------------------------------------
    def frame(self, f):
        if crc1021(f[2:]) != 0:
            return
        comando, dati = f[4], f[6:-2]
        errore, risposta = 0, b""
        if comando == 0x00:
            self.loader_aperto = True
        elif not self.loader_aperto:
            errore = EBADF
        elif comando == 0x12:
            risposta = bytes([1, 3])
        elif comando == 0x09:
            if len(dati) != 1 or (dati[0] + 1) * DIM_SETTORE > DIM_FLASH:
                errore = EOUTOFBOUNDS
            else:
                self.flash[dati[0] * DIM_SETTORE:(dati[0] + 1) * DIM_SETTORE] = b"\xff" * DIM_SETTORE
        elif comando == 0x16:
            indirizzo = int.from_bytes(dati[:4], "big")
            if len(dati) < 4:
                errore = EMSGLEN
            elif indirizzo + len(dati) - 4 > DIM_FLASH:
                errore = EOUTOFBOUNDS
            else:
                self.flash[indirizzo:indirizzo + len(dati) - 4] = dati[4:]
        elif comando == 0x0E:
            inizio, fine = int.from_bytes(dati[:4], "big"), int.from_bytes(dati[4:8], "big")
            if len(dati) != 8 or not inizio <= fine <= DIM_FLASH:
                errore = EOUTOFBOUNDS
            else:
                risposta = crc1021(self.flash[inizio:fine]).to_bytes(2, "big")
        elif comando == 0x1B:
            self.bmagik = int.from_bytes(dati, "big")
        else:
            errore = ENOIMPL
        corpo = bytes([f[2], 2 + len(risposta), comando, errore]) + risposta
        self.scrivi(b"\x02\x02" + corpo + crc1021(corpo).to_bytes(2, "big"))


def main():
    percorso = sys.argv[1]
    master, slave = os.openpty()
    tty.setraw(slave)   # no echo and no line editing until the program sets its own modes
    if os.path.lexists(percorso):
        os.remove(percorso)
    os.symlink(os.ttyname(slave), percorso)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    signal.signal(signal.SIGINT, lambda *a: sys.exit(0))
    dispositivo = Dispositivo(lambda dati: os.write(master, dati))
    if len(sys.argv) > 2:
        dispositivo.numserie = sys.argv[2]
    signal.signal(signal.SIGUSR1, lambda *a: dispositivo.inclina())
    buf = b""
    try:
        while True:
            pronti, _, _ = select.select([master], [], [], 0.1)
            if pronti:
                buf = dispositivo.ricevi(buf + os.read(master, 4096))
            dispositivo.tick()
    finally:
        os.remove(percorso)


if __name__ == "__main__":
    main()
