/*
 * Holds named integer constants in three groups: table identifiers (HP_TABLE_*), a menu-edit
 * identifier and form-printing identifiers. The class only declares values and has no behaviour.
 * Many names share one value, so a given number cannot be turned back into a single name.
 */
namespace Hand.Fendevio.Shotoku22
{
	/// <summary>
	/// Has no access modifier, so it is internal and these constants are reachable only from this
	/// assembly.
	/// </summary>
	class ShotokuHelp
	{
		/// <summary>
		/// Values mostly rise in steps of two or four through the list, but the order does not hold
		/// everywhere: KOA080 (189) sits after entries in the 200s.
		/// </summary>
		public const int HP_TABLE_KKIHON = 129;
		public const int HP_TABLE_KZKIHO = 133;
		public const int HP_TABLE_KZDAIR = 135;
		public const int HP_TABLE_KZTMP1 = 137;
		public const int HP_TABLE_KZTMP2 = 145;
		/// <summary>
		/// KOA011 through KOA013 share 153 and KOA021 through KOA025 share 167, so each group
		/// resolves to one value.
		/// </summary>
		public const int HP_TABLE_KOA011 = 153;
		public const int HP_TABLE_KOA012 = 153;
		public const int HP_TABLE_KOA013 = 153;
		public const int HP_TABLE_KOA021 = 167;
		public const int HP_TABLE_KOA022 = 167;
		public const int HP_TABLE_KOA023 = 167;
		public const int HP_TABLE_KOA024 = 167;
		public const int HP_TABLE_KOA025 = 167;
		public const int HP_TABLE_KOA026 = 183;
		public const int HP_TABLE_KOA027 = 193;
		public const int HP_TABLE_KOA028 = 197;
		public const int HP_TABLE_KOA128 = 201;
		public const int HP_TABLE_KOA029 = 203;
		public const int HP_TABLE_KOA080 = 189;
		public const int HP_TABLE_KOA211 = 209;
		public const int HP_TABLE_KOA212 = 213;
		public const int HP_TABLE_KOA213 = 217;
		public const int HP_TABLE_KOA214 = 221;
		public const int HP_TABLE_KOA241 = 225;
		public const int HP_TABLE_KOA242 = 227;
		public const int HP_TABLE_KOA243 = 231;
		public const int HP_TABLE_KOA244 = 235;
		public const int HP_TABLE_KOA221 = 239;
		public const int HP_TABLE_KOA222 = 241;
		public const int HP_TABLE_KOA223 = 245;
		public const int HP_TABLE_KOA224 = 247;
		public const int HP_TABLE_KOA111 = 249;
		public const int HP_TABLE_KOA112 = 253;
		public const int HP_TABLE_KOA121 = 257;
		public const int HP_TABLE_KOA122 = 261;
		public const int HP_TABLE_KOA131 = 265;
		public const int HP_TABLE_KOA132 = 269;
		public const int HP_TABLE_KOB060 = 273;
		public const int HP_TABLE_KOB560 = 275;
		public const int HP_TABLE_KOB050 = 277;
		public const int HP_TABLE_KOB010 = 281;
		public const int HP_TABLE_KOB131 = 285;
		public const int HP_TABLE_KOB132 = 291;
		public const int HP_TABLE_KOC081 = 297;
		public const int HP_TABLE_KOC082 = 301;
		/// <summary>
		/// The KOC11x entries repeat the KOC08x values (297, 301, 293), and KOA070 repeats KOA090's
		/// 305.
		/// </summary>
		public const int HP_TABLE_KOC083 = 293;
		public const int HP_TABLE_KOC084 = 293;
		public const int HP_TABLE_KOC085 = 293;
		public const int HP_TABLE_KOA090 = 305;
		public const int HP_TABLE_KOC111 = 297;
		public const int HP_TABLE_KOC112 = 301;
		public const int HP_TABLE_KOC113 = 293;
		public const int HP_TABLE_KOC114 = 293;
		public const int HP_TABLE_KOC115 = 293;
		public const int HP_TABLE_KOA070 = 305;
		public const int HP_TABLE_KOS011 = 309;
		public const int HP_TABLE_KOS012 = 313;
		public const int HP_TABLE_KOS021 = 315;
		public const int HP_TABLE_KOS022 = 317;
		/// <summary>
		/// KOC050 through KOC052 all resolve to 319.
		/// </summary>
		public const int HP_TABLE_KOC050 = 319;
		public const int HP_TABLE_KOC051 = 319;
		public const int HP_TABLE_KOC052 = 319;
		// 伝票入力
		public const int HP_TABLE_DKIHON = 331;
		/// <summary>
		/// The entries from DKIHON through KOE100 run from 331 to 353 in steps of two, one value
		/// per entry.
		/// </summary>
		public const int HP_TABLE_TEA060 = 333;
		public const int HP_TABLE_KOE010 = 335;
		public const int HP_TABLE_KOE020 = 337;
		public const int HP_TABLE_KOE030 = 339;
		public const int HP_TABLE_KOE040 = 341;
		public const int HP_TABLE_KOE050 = 343;
		public const int HP_TABLE_KOE060 = 345;
		public const int HP_TABLE_KOE070 = 347;
		public const int HP_TABLE_KOE080 = 349;
		public const int HP_TABLE_KOE090 = 351;
		public const int HP_TABLE_KOE100 = 353;

		//*******
		// メニュー用
		//*******
		// メニュー編集
		public const int HP_MENU_EDIT = 105;

		//********
		// 様式印刷
		//********
		// 申告書
		public const int HP_SINKOKUSHO_PRINT = 81;
		// 青色Ａ３
		public const int HP_AO_A3_PRINT = 86;
		// 青色Ａ４
		public const int HP_AO_A4_PRINT = 91;
		// 収支内訳書
		public const int HP_SHUSI_PRINT = 91;
		// 住宅借入金等特別控除証明書
		public const int HP_JUTAKU_PRINT = 95;

		// 印刷設定
		public const int HP_PRINT_SETTING = 41;
	}
}
