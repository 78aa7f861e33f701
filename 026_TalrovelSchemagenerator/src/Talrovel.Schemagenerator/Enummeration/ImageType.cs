namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Four blocks in Modul order (TW, AW, HZ, NG). Each starts with a BEGIN member, then the same
	/// 17 GO members at offsets 1 to 17, then its Schaubild members, so X_GO_PIPE minus X_BEGIN is
	/// 13 in every block.
	/// </summary>
	public enum ImageType
	{
	#region TW-ImageType
		/// <summary>
		/// TW_BEGIN is 0, so default(ImageType) is TW_BEGIN. TW_GO_CLEAR comes out as 17 and the TW
		/// Schaubild members as 18 to 63. The list is not sorted by number prefix: TW41 sits after
		/// TW09.
		/// </summary>
		TW_BEGIN=0,
		/// <summary>
		/// ein leere Wasserwürfel als Platzhalter
		/// </summary>
		TW_GO_ANGLE_UNKNOWN_DIR,
		/// <summary>
		/// Eckstrang links
		/// </summary>
		TW_GO_ANGLE_LEFT,
		/// <summary>
		/// Eckstrang rechts
		/// </summary>
		TW_GO_ANGLE_RIGHT,
		/// <summary>
		/// Eckstrang links mit Verbraucherebene (für MBasic)
		/// </summary>
		TW_GO_ANGLE_USER_LEFT,
		/// <summary>
		/// Eckstrang rechts mit Verbraucherebene (für MBasic)
		/// </summary>
		TW_GO_ANGLE_USER_RIGHT,
		/// <summary>
		/// Dies ist ein leerer Knoten
		/// </summary>
		TW_GO_EMPTY,
		/// <summary>
		/// Dies ist ein Fehler
		/// </summary>
		TW_GO_ERROR,
		/// <summary>
		/// Zeichen für Filler
		/// </summary>
		TW_GO_FILLER,
		/// <summary>
		/// Zeichen für vertikalen Füller
		/// </summary>
		TW_GO_FILLERVERT,
		/// <summary>
		/// Hier wurde ein Flussrichtung per Algorithmuns gefunden
		/// </summary>
		TW_GO_KNOT_AUTO, 
		/// <summary>
		/// Hier wurde ein Flussrichtung per Algorithmuns gefunden ( mit Verbraucherebene links)
		/// </summary>
		TW_GO_KNOT_AUTO_LEFT, 
		/// <summary>
		/// Hier wurde ein Flussrichtung durch den User verändert
		/// </summary>
		TW_GO_KNOT_USER, 
		/// <summary>
		/// Horizontaler PipeWaterGo
		/// </summary>
		TW_GO_PIPE, 
		/// <summary>
		/// Vertikaler PipeWaterGo
		/// </summary>
		TW_GO_PIPE_VERT, 
		/// <summary>
		/// Ein füllender Strang
		/// </summary>
		TW_GO_STRAND_FILL,
		/// <summary>
		/// Ein durchlaufender Strang
		/// </summary>
		TW_GO_STRAND_MID, 
		/// <summary>
		/// Licht
		/// </summary>
		TW_GO_CLEAR,
	#region TW 
		/// <summary>Schaubild Ventil links</summary>
		TW00_Ventil,
		/// <summary>Schaubild Waschtisch links</summary>
		TW01_Waschtisch,
		/// <summary>Schaubild WaschtischWand links</summary>
		TW02_WaschtischWand,
		/// <summary>Schaubild WCNeben links</summary>
		TW03a_WCNeben,
		/// <summary>Schaubild WCOben links</summary>
		TW03_WCOben,
		/// <summary>Schaubild StandWCSpuelkasten links</summary>
		TW04_StandWCSpuelkasten,
		/// <summary>Schaubild StandWCDruckSpueler links</summary>
		TW05_StandWCDruckSpueler,
		/// <summary>Schaubild DruckWC links</summary>
		TW06_DruckWC,
		/// <summary>Schaubild SpuelWC links</summary>
		TW07_SpuelWC,
		/// <summary>Schaubild Dusche links</summary>
		TW08_Dusche,
		/// <summary>Schaubild UPDusche links</summary>
		TW09_UPDusche,
		/// <summary>Schaubild Dusche_gefliest links</summary>
		TW41_Dusche_gefliest,
		/// <summary>Schaubild BadBrause links</summary>
		TW10_BadBrause,
		/// <summary>Schaubild UPBadBrause links</summary>
		TW11_UPBadBrause,
		/// <summary>Schaubild UPReihenDusche links</summary>
		TW12_UPReihenDusche,
		/// <summary>Schaubild SpueleX links</summary>
		TW13_SpueleX,
		/// <summary>Schaubild Spuele_mit_Wandarmatur links</summary>
		TW14_Spuele_mit_Wandarmatur,
		/// <summary>Schaubild KombiSpueleX links</summary>
		TW15_KombiSpueleX,
		/// <summary>Schaubild KombiSpuele_mit_Wandarmatur links</summary>
		TW16_KombiSpuele_mit_Wandarmatur,
		/// <summary>Schaubild Reihenwaschanlage links</summary>
		TW17_Reihenwaschanlage,
		/// <summary>Schaubild Spuelmaschine links</summary>
		TW18_Spuelmaschine,
		/// <summary>Schaubild Waschmaschine links</summary>
		TW19_Waschmaschine,
		/// <summary>Schaubild KochendWassergeraet links</summary>
		TW20_KochendWassergeraet,
		/// <summary>Schaubild Urinal_mit_Radar links</summary>
		TW21_Urinal_mit_Radar,
		/// <summary>Schaubild Urinal_mit_Druckspueler links</summary>
		TW22_Urinal_mit_Druckspueler,
		/// <summary>Schaubild Bidet links</summary>
		TW23_Bidet,
		/// <summary>Schaubild BodenAblauf_durchflossen links</summary>
		TW24_BodenAblauf_durchflossen,
		/// <summary>Schaubild VerbraucherBelueftet links</summary>
		TW25_VerbraucherBelueftet,
		/// <summary>Schaubild Auslaufventil links</summary>
		TW26_Auslaufventil,
		/// <summary>Schaubild EinzelArmatur links</summary>
		TW28_EinzelArmatur,
		/// <summary>Schaubild MischArmatur links</summary>
		TW29_MischArmatur,
		/// <summary>Schaubild Ausgussbecken links</summary>
		TW30_Ausgussbecken,
		/// <summary>Schaubild MReihenDusche links</summary>
		TW31_MReihenDusche,
		/// <summary>Schaubild NotDusche links</summary>
		TW32_NotDusche,
		/// <summary>Schaubild Fusswaschbecken links</summary>
		TW33_Fusswaschbecken,
		/// <summary>Schaubild Pflegekombi_Rein_DesinX links</summary>
		TW34_Pflegekombi_Rein_DesinX,
		/// <summary>Schaubild Pflegekombi_WaschmaschineX links</summary>
		TW35_Pflegekombi_WaschmaschineX,
		/// <summary>Schaubild InstrumentenspueltischX links</summary>
		TW36_InstrumentenspueltischX,
		/// <summary>Schaubild Armbadeplatz links</summary>
		TW37_Armbadeplatz,
		/// <summary>Schaubild Hubbadewanne links</summary>
		TW38_Hubbadewanne,
		/// <summary>Schaubild Sitzbadewanne links</summary>
		TW39_Sitzbadewanne,
		/// <summary>Schaubild Medizinische_Badewanne links</summary>
		TW40_Medizinische_Badewanne,
		/// <summary>Schaubild Gipsbeckenanlage links</summary>
		TW42_Gipsbeckenanlage,
		/// <summary>Schaubild SpuelEinheit links</summary>
		TW43_SpuelEinheit,
		/// <summary>Schaubild SpuelVentil links</summary>
		TW44_SpuelVentil,
		/// <summary>Schaubild SpuelVentilmitBegr links</summary>
		TW45_SpuelVentilmitBegr,
	#endregion
	#endregion
	#region AW-ImageType
		/// <summary>
		/// AW_BEGIN is implicit and lands at 64 only because the TW block holds exactly 64 members
		/// (0 to 63). One more TW member moves AW_BEGIN to 65 and AW_GO_STRAND_MID to 81, which is
		/// then equal to the pinned AW_GO_CLEAR.
		/// </summary>
		AW_BEGIN,
		AW_GO_ANGLE_UNKNOWN_DIR,
		AW_GO_ANGLE_LEFT,
		AW_GO_ANGLE_RIGHT,
		AW_GO_ANGLE_USER_LEFT,
		AW_GO_ANGLE_USER_RIGHT,
		AW_GO_EMPTY,
		AW_GO_ERROR,
		AW_GO_FILLER,
		AW_GO_FILLERVERT,
		AW_GO_KNOT_AUTO,
		AW_GO_KNOT_AUTO_LEFT,
		AW_GO_KNOT_USER,
		AW_GO_PIPE,
		AW_GO_PIPE_VERT,
		AW_GO_STRAND_FILL,
		AW_GO_STRAND_MID,
		/// <summary>
		/// 81 is the value the count reaches anyway (AW_BEGIN 64 plus 17). The AW Schaubild members
		/// follow as 82 to 127.
		/// </summary>
		AW_GO_CLEAR = 81,
		/// <summary>Schaubild Ventil links</summary>
		AW00_Ventil,
		/// <summary>Schaubild Waschtisch links</summary>
		AW01_Waschtisch,
		/// <summary>Schaubild WaschtischWand links</summary>
		AW02_WaschtischWand,
		/// <summary>Schaubild WCNeben links</summary>
		AW03a_WCNeben,
		/// <summary>Schaubild WCOben links</summary>
		AW03_WCOben,
		/// <summary>Schaubild StandWCSpuelkasten links</summary>
		AW04_StandWCSpuelkasten,
		/// <summary>Schaubild StandWCDruckSpueler links</summary>
		AW05_StandWCDruckSpueler,
		/// <summary>Schaubild DruckWC links</summary>
		AW06_DruckWC,
		/// <summary>Schaubild SpuelWC links</summary>
		AW07_SpuelWC,
		/// <summary>Schaubild Dusche links</summary>
		AW08_Dusche,
		/// <summary>Schaubild UPDusche links</summary>
		AW09_UPDusche,
		/// <summary>Schaubild Dusche_gefliest links</summary>
		AW41_Dusche_gefliest,
		/// <summary>Schaubild BadBrause links</summary>
		AW10_BadBrause,
		/// <summary>Schaubild UPBadBrause links</summary>
		AW11_UPBadBrause,
		/// <summary>Schaubild UPReihenDusche links</summary>
		AW12_UPReihenDusche,
		/// <summary>Schaubild SpueleX links</summary>
		AW13_SpueleX,
		/// <summary>Schaubild Spuele_mit_Wandarmatur links</summary>
		AW14_Spuele_mit_Wandarmatur,
		/// <summary>Schaubild KombiSpueleX links</summary>
		AW15_KombiSpueleX,
		/// <summary>Schaubild KombiSpuele_mit_Wandarmatur links</summary>
		AW16_KombiSpuele_mit_Wandarmatur,
		/// <summary>Schaubild Reihenwaschanlage links</summary>
		AW17_Reihenwaschanlage,
		/// <summary>Schaubild Spuelmaschine links</summary>
		AW18_Spuelmaschine,
		/// <summary>Schaubild Waschmaschine links</summary>
		AW19_Waschmaschine,
		/// <summary>Schaubild KochendWassergeraet links</summary>
		AW20_KochendWassergeraet,
		/// <summary>Schaubild Urinal_mit_Radar links</summary>
		AW21_Urinal_mit_Radar,
		/// <summary>Schaubild Urinal_mit_Druckspueler links</summary>
		AW22_Urinal_mit_Druckspueler,
		/// <summary>Schaubild Bidet links</summary>
		AW23_Bidet,
		/// <summary>Schaubild BodenAblauf_durchflossen links</summary>
		AW24_BodenAblauf_durchflossen,
		/// <summary>Schaubild VerbraucherBelueftet links</summary>
		AW25_VerbraucherBelueftet,
		/// <summary>Schaubild Auslaufventil links</summary>
		AW26_Auslaufventil,
		/// <summary>Schaubild EinzelArmatur links</summary>
		AW28_EinzelArmatur,
		/// <summary>Schaubild MischArmatur links</summary>
		AW29_MischArmatur,
		/// <summary>Schaubild Ausgussbecken links</summary>
		AW30_Ausgussbecken,
		/// <summary>Schaubild MReihenDusche links</summary>
		AW31_MReihenDusche,
		/// <summary>Schaubild NotDusche links</summary>
		AW32_NotDusche,
		/// <summary>Schaubild Fusswaschbecken links</summary>
		AW33_Fusswaschbecken,
		/// <summary>Schaubild Pflegekombi_Rein_DesinX links</summary>
		AW34_Pflegekombi_Rein_DesinX,
		/// <summary>Schaubild Pflegekombi_WaschmaschineX links</summary>
		AW35_Pflegekombi_WaschmaschineX,
		/// <summary>Schaubild InstrumentenspueltischX links</summary>
		AW36_InstrumentenspueltischX,
		/// <summary>Schaubild Armbadeplatz links</summary>
		AW37_Armbadeplatz,
		/// <summary>Schaubild Hubbadewanne links</summary>
		AW38_Hubbadewanne,
		/// <summary>Schaubild Sitzbadewanne links</summary>
		AW39_Sitzbadewanne,
		/// <summary>Schaubild Medizinische_Badewanne links</summary>
		AW40_Medizinische_Badewanne,
		/// <summary>Schaubild Gipsbeckenanlage links</summary>
		AW42_Gipsbeckenanlage,
		/// <summary>Schaubild SpuelEinheit links</summary>
		AW43_SpuelEinheit,
		/// <summary>Schaubild SpuelVentil links</summary>
		AW44_SpuelVentil,
		/// <summary>Schaubild SpuelVentilmitBegr links</summary>
		AW45_SpuelVentilmitBegr,
	#endregion
	#region HZ-ImageType
		/// <summary>
		/// Pinned at 128, directly after AW45_SpuelVentilmitBegr at 127. A member added to the AW
		/// block makes AW45 equal 128, the same value as HZ_BEGIN. The compiler accepts duplicate
		/// enum values without warning.
		/// </summary>
		HZ_BEGIN=128,
		HZ_GO_ANGLE_UNKNOWN_DIR,
		HZ_GO_ANGLE_LEFT,
		HZ_GO_ANGLE_RIGHT,
		HZ_GO_ANGLE_USER_LEFT,
		HZ_GO_ANGLE_USER_RIGHT,
		HZ_GO_EMPTY,
		HZ_GO_ERROR,
		HZ_GO_FILLER,
		HZ_GO_FILLERVERT,
		HZ_GO_KNOT_AUTO,
		HZ_GO_KNOT_AUTO_LEFT,
		HZ_GO_KNOT_USER,
		HZ_GO_PIPE,
		HZ_GO_PIPE_VERT,
		HZ_GO_STRAND_FILL,
		HZ_GO_STRAND_MID,
		/// <summary>
		/// 145 is HZ_BEGIN plus 17, matching the implicit count. HZ00 to HZ12 then take 146 to 158.
		/// </summary>
		HZ_GO_CLEAR=145,
		/// <summary>Schaubild Ventil links</summary>
		HZ00_Ventil,
		/// <summary>Schaubild Plattenheizkoerper links</summary>
		HZ01_Plattenheizkoerper,
		/// <summary>Schaubild Plattenheizkoerper_RT_OU links</summary>
		HZ02_Plattenheizkoerper_RT_OU,
		/// <summary>Schaubild Plattenheizkoerper_RT_UU links</summary>
		HZ03_Plattenheizkoerper_RT_UU,
		/// <summary>Schaubild Radiator links</summary>
		HZ04_Radiator,
		/// <summary>Schaubild Konvektor links</summary>
		HZ05_Konvektor,
		/// <summary>Schaubild Kompaktheizkoerper links</summary>
		HZ06_Kompaktheizkoerper,
		/// <summary>Schaubild T6Heizkoerper links</summary>
		HZ07_T6Heizkoerper,
		/// <summary>Schaubild Badheizkoerper links</summary>
		HZ08_Badheizkoerper,
		/// <summary>Schaubild Fussboden_meander links</summary>
		HZ09_Fussboden_meander,
		/// <summary>Schaubild Fussboden_bifilar links</summary>
		HZ10_Fussboden_bifilar,
		/// <summary>Schaubild Fussboden_Meander_mit_rand links</summary>
		HZ11_Fussboden_Meander_mit_rand,
		/// <summary>Schaubild Fussboden_bifilar_mit_rand links</summary>
		HZ12_Fussboden_bifilar_mit_rand,
	#endregion
	#region NG-ImageType
		/// <summary>
		/// 159 follows HZ12 at 158. There is no NG01 member, so NG00 is 177 and NG02 is 178.
		/// </summary>
		NG_BEGIN=159,
		NG_GO_ANGLE_UNKNOWN_DIR,
		NG_GO_ANGLE_LEFT,
		NG_GO_ANGLE_RIGHT,
		NG_GO_ANGLE_USER_LEFT,
		NG_GO_ANGLE_USER_RIGHT,
		NG_GO_EMPTY,
		NG_GO_ERROR,
		NG_GO_FILLER,
		NG_GO_FILLERVERT,
		NG_GO_KNOT_AUTO,
		NG_GO_KNOT_AUTO_LEFT,
		NG_GO_KNOT_USER,
		NG_GO_PIPE,
		NG_GO_PIPE_VERT,
		NG_GO_STRAND_FILL,
		NG_GO_STRAND_MID,
		NG_GO_CLEAR = 176,
		/// <summary>Schaubild Ventil links</summary>
		NG00_Ventil,
		/// <summary>Schaubild GasHerdH links</summary>
		NG02_GasHerdH,
		/// <summary>Schaubild GasHeizHerdHH links</summary>
		NG03_GasHeizHerdHH,
		/// <summary>Schaubild GasKuehlSchrank links</summary>
		NG04_GasKuehlSchrank,
		/// <summary>Schaubild GasSteckdose links</summary>
		NG05_GasSteckdose,
		/// <summary>Schaubild DurchlaufWasserheizer links</summary>
		NG06_DurchlaufWasserheizer,
		/// <summary>Schaubild UmlaufWasserheizerUWH links</summary>
		NG07_UmlaufWasserheizerUWH,
		/// <summary>Schaubild VorratsWasserheizerVWH links</summary>
		NG08_VorratsWasserheizerVWH,
		/// <summary>Schaubild KombiWasserheizer links</summary>
		NG09_KombiWasserheizer,
		/// <summary>Schaubild GasRaumheizerRH links</summary>
		NG10_GasRaumheizerRH,
		/// <summary>Schaubild AussenwandGasRaumheizer links</summary>
		NG11_AussenwandGasRaumheizer,
		/// <summary>Schaubild Heizkessel links</summary>
		NG12_Heizkessel,
		/// <summary>Schaubild GasTherme links</summary>
		NG13_GasTherme,
	#endregion
		/// <summary>
		/// ENDINDEX is 190, one past NG13 at 189. Every distinct value lies below it, because the
		/// aliases after it only reuse existing values.
		/// </summary>
		ENDINDEX,

	#region Bezeichnungen anderer Versionen
		/// <summary>
		/// An alias shares its target's value, so ToString or Enum.GetName on that value may return
		/// either name, and Enum.GetValues yields the value twice. KNOT_RIGHT maps to KNOT_AUTO (10
		/// in TW), KNOT_LEFT to KNOT_AUTO_LEFT (11).
		/// </summary>
		TW_GO_KNOT_LEFT = TW_GO_KNOT_AUTO_LEFT,
		TW_GO_KNOT_RIGHT = TW_GO_KNOT_AUTO,
		AW_GO_KNOT_LEFT = AW_GO_KNOT_AUTO_LEFT,
		AW_GO_KNOT_RIGHT = AW_GO_KNOT_AUTO,
		HZ_GO_KNOT_LEFT = HZ_GO_KNOT_AUTO_LEFT,
		HZ_GO_KNOT_RIGHT = HZ_GO_KNOT_AUTO,
		NG_GO_KNOT_LEFT = NG_GO_KNOT_AUTO_LEFT,
		NG_GO_KNOT_RIGHT = NG_GO_KNOT_AUTO,
		TW_EMPTY = TW_GO_EMPTY,
		AW_EMPTY = AW_GO_EMPTY,
		HZ_EMPTY = HZ_GO_EMPTY,
		NG_EMPTY = NG_GO_EMPTY,
		/// <summary>
		/// Differs from TW_GO_EMPTY only by case. Both are 6, as is TW_EMPTY.
		/// </summary>
		TW_GO_Empty = TW_GO_EMPTY
	#endregion
	}
}
