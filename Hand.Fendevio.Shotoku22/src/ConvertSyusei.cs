/*
 * Converts a data set held in a DataManager field by field and then recalculates it. Execute runs
 * the steps in a fixed order, and every step reads and writes the same D by string key.
 * FirstSyusei copies values from the KOA011, KOA013, KOA021, KOA024, KOA025, KOA026 and KODE08
 * keys into KOA029 keys, picking sources from the code in X_KKIHON_T_1_22_1. SecondSyusei sets
 * field attributes, ThirdSyusei rewrites a code of 0 in that field to 1, and NinthSyusei deletes
 * values and empties row tables. The order matters because ThirdSyusei changes the code that the
 * two earlier steps branch on.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22 {
    public static class ConvertSyusei {

        #region Execute
        /// <summary>
        /// Runs the whole conversion on D, shows warning messages, then recalculates. ZeroSyusei to
        /// NinthSyusei must stay in this order: FirstSyusei and SecondSyusei test X_KKIHON_T_1_22_1
        /// for 0, and ThirdSyusei turns that 0 into "1". Moving ThirdSyusei earlier would silently
        /// switch every code-0 record onto the other source fields.
        /// </summary>
        public static void Execute(DataManager D) {
            try {

                // ZeroSyusei has an empty body, so this call does nothing. It keeps a slot in the
                // fixed step order.
                ZeroSyusei(D);
                FirstSyusei(D);
                SecondSyusei(D);
                ThirdSyusei(D);
                // NinthSyusei runs after the attribute step and before the recalculation, so
                // CalculateMain.AllExecute works on the cleared keys and emptied tables.
                NinthSyusei(D);

                // The non-short-circuit | makes all three CheckCityCodeAndName calls run even when
                // the first already returns false. The message is shown once if any of the three
                // keys fails the check, not once per failing key.
                if (!ConvertMain.CheckCityCodeAndName(D, "KKIHON_T_1_5_3") |
                    !ConvertMain.CheckCityCodeAndName(D, "KKIHON_T_1_9_3") |
                    !ConvertMain.CheckCityCodeAndName(D, "KKIHON_T_1_12_3"))
                    D.MessageManKobetu.MessageShow("SHOTOKU008");  //# 他市町村からの変換データです

                // The message appears only for a count of 3 or more. For example, a value of 2
                // shows nothing and a value of 3 shows SHOTOKU007. Neither message stops the
                // conversion; execution continues to the recalculation.
                if (D["KODE08_T_1_4_100"].I > 2)
                    D.MessageManKobetu.MessageShow("SHOTOKU007");   //# 給与支払者宛名が他の給与支払者として利用されています

                // Recalculates after every field copy and deletion above, so computed fields
                // reflect the converted inputs. It sits inside the try, so a failure here is
                // wrapped the same way as one in the conversion steps.
                CalculateMain.AllExecute(D, new EventArgs());

            } catch (Exception e) {
                // Any exception from the steps, the checks or the recalculation is rethrown as a
                // LambdaException with the original kept as the inner exception. Nothing here
                // undoes writes already made to D, so a failure partway through leaves D partly
                // converted.
                throw new LambdaException("データ変換エラー <ConvertSyusei>", e);
            }
        }
        #endregion

        #region ZeroSyusei
        /// <summary>
        /// Empty step: it reads and writes nothing in D.
        /// </summary>
        public static void ZeroSyusei(DataManager D) {
        }
        #endregion

        #region FirstSyusei
        /// <summary>
        /// Fills KOA029 fields from older keys. The source depends on the code in
        /// X_KKIHON_T_1_22_1, which still holds its original value here because ThirdSyusei has not
        /// yet run. Code 0 usually yields "0" or a KOA011/KOA013 source, and codes 1 and 2 usually
        /// yield KOA021/KOA025/KOA026 sources.
        /// </summary>
        public static void FirstSyusei(DataManager D) {
            // Stores the integer value of ShinkokuKubunCD.青 here. The next statement stores the
            // same member under another key as text.
            D["X_SHINKOKUKBNkubunCD"].I = (int)ShinkokuKubunCD.青;

            // Enum ToString returns the member name, not its number. This key therefore receives
            // the text 青 rather than the integer written into X_SHINKOKUKBNkubunCD.
            D["KKIHON_T_1_21_1"].SS = ShinkokuKubunCD.青.ToString();

            D["KOA029_T_1_1_10"].SS = D["KODE08_T_2_1_1"].S;
            D["KOA029_T_1_1_11"].SS = D["KODE08_T_2_1_2"].S;

            // For the next four keys, code 0 writes the literal "0"; any other code copies the
            // matching KOA021_T_2_6 source (1 to 4).
            D["KOA029_T_1_2_1"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA021_T_2_6_1"].S;
            D["KOA029_T_1_2_2"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA021_T_2_6_2"].S;
            D["KOA029_T_1_2_3"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA021_T_2_6_3"].S;
            D["KOA029_T_1_2_4"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA021_T_2_6_4"].S;
            // These three are copied for every code. The third one reads KOA021_T_2_6_8 into
            // KOA029_T_1_2_7, so KOA021_T_2_6_7 is not read here.
            D["KOA029_T_1_2_5"].SS = D["KOA021_T_2_6_5"].S;
            D["KOA029_T_1_2_6"].SS = D["KOA021_T_2_6_6"].S;
            D["KOA029_T_1_2_7"].SS = D["KOA021_T_2_6_8"].S;

            // Three-way choice: code 0 takes KOA011_T_2_1_6, codes 3 and 4 give "0", and any other
            // code takes KOA021_T_2_7_12. For example, code 2 copies KOA021_T_2_7_12, and code 4
            // writes "0". The | between the two comparisons evaluates both, which is harmless
            // here.
            D["KOA029_T_1_2_8"].SS =
                (D["X_KKIHON_T_1_22_1"].C == 0) ? D["KOA011_T_2_1_6"].S :
                (D["X_KKIHON_T_1_22_1"].C == 3 |
                 D["X_KKIHON_T_1_22_1"].C == 4) ? "0" : D["KOA021_T_2_7_12"].S;

            D["KOA029_T_1_2_10"].SS = D["KODE08_T_2_2_1"].S;
            D["KOA029_T_1_2_11"].SS = D["KODE08_T_2_2_2"].S;

            // Twelve unconditional copies from KOA024_T_10_1. Sources 1 to 8 map to targets 1 to
            // 8, and sources 11 to 14 map to targets 9 to 12, so sources 9 and 10 are not read.
            D["KOA029_T_2_1_1"].SS = D["KOA024_T_10_1_1"].S;
            D["KOA029_T_2_1_2"].SS = D["KOA024_T_10_1_2"].S;
            D["KOA029_T_2_1_3"].SS = D["KOA024_T_10_1_3"].S;
            D["KOA029_T_2_1_4"].SS = D["KOA024_T_10_1_4"].S;
            D["KOA029_T_2_1_5"].SS = D["KOA024_T_10_1_5"].S;
            D["KOA029_T_2_1_6"].SS = D["KOA024_T_10_1_6"].S;
            D["KOA029_T_2_1_7"].SS = D["KOA024_T_10_1_7"].S;
            D["KOA029_T_2_1_8"].SS = D["KOA024_T_10_1_8"].S;
            D["KOA029_T_2_1_9"].SS = D["KOA024_T_10_1_11"].S;
            D["KOA029_T_2_1_10"].SS = D["KOA024_T_10_1_12"].S;
            D["KOA029_T_2_1_11"].SS = D["KOA024_T_10_1_13"].S;
            D["KOA029_T_2_1_12"].SS = D["KOA024_T_10_1_14"].S;

            // Unconditional copy. KOA029_T_3_2_23 is not touched by SecondSyusei, unlike
            // KOA029_T_3_3_23, which is only given an attribute there.
            D["KOA029_T_3_2_23"].SS = D["KOA025_T_6_1_21"].S;

            // Picks the source pair for KOA029_T_3_3_1 and KOA029_T_3_3_4. Code 0 uses
            // KOA013_T_1_1, code 1 uses KOA025_T_6_1, code 2 uses KOA026_T_8_1 items 4 and 11, and
            // any other code (for example 3) writes "0" to both.
            if (D["X_KKIHON_T_1_22_1"].C == 0) {
                D["KOA029_T_3_3_1"].SS = D["KOA013_T_1_1_1"].S;
                D["KOA029_T_3_3_4"].SS = D["KOA013_T_1_1_2"].S;
            }
            else if (D["X_KKIHON_T_1_22_1"].C == 1) { 
                D["KOA029_T_3_3_1"].SS = D["KOA025_T_6_1_1"].S;
                D["KOA029_T_3_3_4"].SS = D["KOA025_T_6_1_2"].S;
            }
            else if (D["X_KKIHON_T_1_22_1"].C == 2) {
                D["KOA029_T_3_3_1"].SS = D["KOA026_T_8_1_4"].S;
                D["KOA029_T_3_3_4"].SS = D["KOA026_T_8_1_11"].S;
            }
            else {
                D["KOA029_T_3_3_1"].SS = "0";
                D["KOA029_T_3_3_4"].SS = "0";
            }

            // These four targets are copied from KODE08 for every code.
            D["KOA029_T_3_3_2"].SS = D["KODE08_T_2_3_1"].S;
            D["KOA029_T_3_3_3"].SS = D["KODE08_T_2_3_2"].S;
            D["KOA029_T_3_3_5"].SS = D["KODE08_T_2_4_1"].S;
            D["KOA029_T_3_3_6"].SS = D["KODE08_T_2_4_2"].S;

            // Only code 0 reads KOA013 here. Every other code, including 2 and 3, reads
            // KOA025_T_6_1_2, so this key can differ from KOA029_T_3_3_4. For example, with code
            // 3, KOA029_T_3_3_4 is "0" while this key gets KOA025_T_6_1_2.
            D["KOA029_T_3_3_7"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? D["KOA013_T_1_1_2"].S : D["KOA025_T_6_1_2"].S;
            D["KOA029_T_3_3_8"].SS = D["KOA025_T_6_1_3"].S;
            // Code 0 forces "0"; otherwise the value is copied. The surrounding unconditional
            // copies read KOA025_T_6_1 items 3 and 5 to 8.
            D["KOA029_T_3_3_9"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA025_T_6_1_4"].S;
            D["KOA029_T_3_3_10"].SS = D["KOA025_T_6_1_5"].S;
            D["KOA029_T_3_3_11"].SS = D["KOA025_T_6_1_6"].S;
            D["KOA029_T_3_3_12"].SS = D["KOA025_T_6_1_7"].S;
            D["KOA029_T_3_3_13"].SS = D["KOA025_T_6_1_8"].S;

            // Code 0 forces "0" here as well. The copies that follow read source items 18, 19, 10
            // and 11 into targets 21, 22, 24 and 25.
            D["KOA029_T_3_3_18"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA025_T_6_1_15"].S;
            D["KOA029_T_3_3_21"].SS = D["KOA025_T_6_1_18"].S;
            D["KOA029_T_3_3_22"].SS = D["KOA025_T_6_1_19"].S;
            D["KOA029_T_3_3_24"].SS = D["KOA025_T_6_1_10"].S;
            D["KOA029_T_3_3_25"].SS = D["KOA025_T_6_1_11"].S;

            // Eight copies from KOA025_T_6_2. Code 0 forces "0" into targets 2, 3, 6, 7 and 8,
            // while targets 1, 4 and 5 are always copied.
            D["KOA029_T_4_1_1"].SS = D["KOA025_T_6_2_1"].S;
            D["KOA029_T_4_1_2"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA025_T_6_2_2"].S;
            D["KOA029_T_4_1_3"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA025_T_6_2_3"].S;
            D["KOA029_T_4_1_4"].SS = D["KOA025_T_6_2_4"].S;
            D["KOA029_T_4_1_5"].SS = D["KOA025_T_6_2_5"].S;
            D["KOA029_T_4_1_6"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA025_T_6_2_6"].S;
            D["KOA029_T_4_1_7"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA025_T_6_2_7"].S;
            D["KOA029_T_4_1_8"].SS = (D["X_KKIHON_T_1_22_1"].C == 0) ? "0" : D["KOA025_T_6_2_8"].S;

        }
        #endregion

        #region SecondSyusei
        /// <summary>
        /// Sets field attributes rather than values, except for KOA029_T_2_1_14. Almost every key
        /// gets FieldAttribute.予約. It must run before ThirdSyusei because its one condition tests
        /// X_KKIHON_T_1_22_1 for 0.
        /// </summary>
        public static void SecondSyusei(DataManager D) {

            D["KOA025_T_6_3_3"].A = FieldAttribute.予約;

            D["KOA025_T_6_3_4"].A = FieldAttribute.予約;

            D["KOA029_T_1_2_9"].A = FieldAttribute.予約;

            D["KOA029_T_2_1_13"].A = FieldAttribute.予約;

            // Both conditions must hold: code 0 in X_KKIHON_T_1_22_1 and a value of 1 in
            // KOA012_T_1_1_14. Only then does KOA029_T_2_1_14 become 自動 and receive a copied
            // value. Every other case marks it 予約 and leaves its existing value as it was.
            if (D["X_KKIHON_T_1_22_1"].C == 0 && D["KOA012_T_1_1_14"].C == 1) {
                D["KOA029_T_2_1_14"].A = FieldAttribute.自動;
                // The value is copied only on this branch, after the attribute is set to 自動.
                D["KOA029_T_2_1_14"].SS = D["KOA012_T_1_1_18"].S;
            }
            else {
                D["KOA029_T_2_1_14"].A = FieldAttribute.予約;
            }

            // The remaining KOA029 keys here get 予約 unconditionally. KOA029_T_3_3_16, 3_3_18,
            // 3_3_21 and 3_3_22 are not among them, and FirstSyusei or NinthSyusei write values to
            // them.
            D["KOA029_T_3_1_9"].A = FieldAttribute.予約;

            D["KOA029_T_3_2_9"].A = FieldAttribute.予約;

            D["KOA029_T_3_3_14"].A = FieldAttribute.予約;

            D["KOA029_T_3_3_15"].A = FieldAttribute.予約;

            D["KOA029_T_3_3_17"].A = FieldAttribute.予約;

            D["KOA029_T_3_3_19"].A = FieldAttribute.予約;

            D["KOA029_T_3_3_20"].A = FieldAttribute.予約;

            D["KOA029_T_3_3_23"].A = FieldAttribute.予約;

            // From here on, the KOE040, KOE060 and KOE070 keys get 予約 with no condition. Their
            // values are not changed by this method.
            D["KOE040_T_1_1_1"].A = FieldAttribute.予約;

            D["KOE040_T_1_1_2"].A = FieldAttribute.予約;

            D["KOE040_T_1_1_3"].A = FieldAttribute.予約;

            D["KOE040_T_1_2_1"].A = FieldAttribute.予約;

            D["KOE040_T_1_2_2"].A = FieldAttribute.予約;

            D["KOE040_T_1_2_3"].A = FieldAttribute.予約;

            D["KOE040_T_1_3_1"].A = FieldAttribute.予約;

            D["KOE040_T_1_3_2"].A = FieldAttribute.予約;

            D["KOE040_T_1_3_3"].A = FieldAttribute.予約;

            D["KOE040_T_1_4_1"].A = FieldAttribute.予約;

            D["KOE040_T_1_4_2"].A = FieldAttribute.予約;

            D["KOE040_T_1_4_3"].A = FieldAttribute.予約;

            D["KOE040_T_1_4_4"].A = FieldAttribute.予約;

            // This step gives KOE040_T_2_4_4 an attribute but not its siblings. NinthSyusei
            // deletes KOE040_T_2_4_1 to 2_4_3 instead, so that group is handled in two places.
            D["KOE040_T_2_4_4"].A = FieldAttribute.予約;

            D["KOE040_T_3_1_1"].A = FieldAttribute.予約;

            D["KOE040_T_3_1_2"].A = FieldAttribute.予約;

            D["KOE040_T_3_1_3"].A = FieldAttribute.予約;

            D["KOE040_T_3_1_4"].A = FieldAttribute.予約;

            D["KOE040_T_3_1_5"].A = FieldAttribute.予約;

            D["KOE040_T_3_2_1"].A = FieldAttribute.予約;

            D["KOE040_T_3_2_2"].A = FieldAttribute.予約;

            D["KOE040_T_3_2_3"].A = FieldAttribute.予約;

            D["KOE040_T_3_2_4"].A = FieldAttribute.予約;

            D["KOE040_T_3_2_5"].A = FieldAttribute.予約;

            D["KOE040_T_3_2_6"].A = FieldAttribute.予約;

            D["KOE040_T_3_3_1"].A = FieldAttribute.予約;

            D["KOE040_T_3_3_2"].A = FieldAttribute.予約;

            D["KOE040_T_3_3_3"].A = FieldAttribute.予約;

            D["KOE040_T_3_3_4"].A = FieldAttribute.予約;

            D["KOE040_T_3_3_5"].A = FieldAttribute.予約;

            D["KOE040_T_3_4_1"].A = FieldAttribute.予約;

            D["KOE040_T_3_4_2"].A = FieldAttribute.予約;

            D["KOE040_T_3_4_3"].A = FieldAttribute.予約;

            D["KOE040_T_3_4_4"].A = FieldAttribute.予約;

            D["KOE040_T_3_4_5"].A = FieldAttribute.予約;

            D["KOE040_T_3_4_6"].A = FieldAttribute.予約;

            D["KOE040_T_4_1_1"].A = FieldAttribute.予約;

            D["KOE040_T_4_1_2"].A = FieldAttribute.予約;

            D["KOE040_T_4_1_3"].A = FieldAttribute.予約;

            D["KOE040_T_4_1_4"].A = FieldAttribute.予約;

            D["KOE040_T_4_2_1"].A = FieldAttribute.予約;

            D["KOE040_T_4_2_2"].A = FieldAttribute.予約;

            D["KOE040_T_4_2_3"].A = FieldAttribute.予約;

            D["KOE040_T_4_2_4"].A = FieldAttribute.予約;

            D["KOE040_T_4_2_5"].A = FieldAttribute.予約;

            D["KOE040_T_4_3_1"].A = FieldAttribute.予約;

            D["KOE040_T_4_3_2"].A = FieldAttribute.予約;

            D["KOE040_T_4_3_3"].A = FieldAttribute.予約;

            D["KOE040_T_4_3_4"].A = FieldAttribute.予約;

            D["KOE040_T_4_4_1"].A = FieldAttribute.予約;

            D["KOE040_T_4_4_2"].A = FieldAttribute.予約;

            D["KOE040_T_4_4_3"].A = FieldAttribute.予約;

            D["KOE040_T_4_4_4"].A = FieldAttribute.予約;

            D["KOE040_T_4_4_5"].A = FieldAttribute.予約;

            // Only item 16 of KOE060_T_1_6 is marked here. NinthSyusei deletes items 1 to 15 of
            // the same group and leaves item 16.
            D["KOE060_T_1_6_16"].A = FieldAttribute.予約;

            // Marks KOE070_T_1 groups 1 to 5, items 1 to 8 each. Group 6 also includes an item 9.
            D["KOE070_T_1_1_1"].A = FieldAttribute.予約;

            D["KOE070_T_1_1_2"].A = FieldAttribute.予約;

            D["KOE070_T_1_1_3"].A = FieldAttribute.予約;

            D["KOE070_T_1_1_4"].A = FieldAttribute.予約;

            D["KOE070_T_1_1_5"].A = FieldAttribute.予約;

            D["KOE070_T_1_1_6"].A = FieldAttribute.予約;

            D["KOE070_T_1_1_7"].A = FieldAttribute.予約;

            D["KOE070_T_1_1_8"].A = FieldAttribute.予約;

            D["KOE070_T_1_2_1"].A = FieldAttribute.予約;

            D["KOE070_T_1_2_2"].A = FieldAttribute.予約;

            D["KOE070_T_1_2_3"].A = FieldAttribute.予約;

            D["KOE070_T_1_2_4"].A = FieldAttribute.予約;

            D["KOE070_T_1_2_5"].A = FieldAttribute.予約;

            D["KOE070_T_1_2_6"].A = FieldAttribute.予約;

            D["KOE070_T_1_2_7"].A = FieldAttribute.予約;

            D["KOE070_T_1_2_8"].A = FieldAttribute.予約;

            D["KOE070_T_1_3_1"].A = FieldAttribute.予約;

            D["KOE070_T_1_3_2"].A = FieldAttribute.予約;

            D["KOE070_T_1_3_3"].A = FieldAttribute.予約;

            D["KOE070_T_1_3_4"].A = FieldAttribute.予約;

            D["KOE070_T_1_3_5"].A = FieldAttribute.予約;

            D["KOE070_T_1_3_6"].A = FieldAttribute.予約;

            D["KOE070_T_1_3_7"].A = FieldAttribute.予約;

            D["KOE070_T_1_3_8"].A = FieldAttribute.予約;

            D["KOE070_T_1_4_1"].A = FieldAttribute.予約;

            D["KOE070_T_1_4_2"].A = FieldAttribute.予約;

            D["KOE070_T_1_4_3"].A = FieldAttribute.予約;

            D["KOE070_T_1_4_4"].A = FieldAttribute.予約;

            D["KOE070_T_1_4_5"].A = FieldAttribute.予約;

            D["KOE070_T_1_4_6"].A = FieldAttribute.予約;

            D["KOE070_T_1_4_7"].A = FieldAttribute.予約;

            D["KOE070_T_1_4_8"].A = FieldAttribute.予約;

            D["KOE070_T_1_5_1"].A = FieldAttribute.予約;

            D["KOE070_T_1_5_2"].A = FieldAttribute.予約;

            D["KOE070_T_1_5_3"].A = FieldAttribute.予約;

            D["KOE070_T_1_5_4"].A = FieldAttribute.予約;

            D["KOE070_T_1_5_5"].A = FieldAttribute.予約;

            D["KOE070_T_1_5_6"].A = FieldAttribute.予約;

            D["KOE070_T_1_5_7"].A = FieldAttribute.予約;

            D["KOE070_T_1_5_8"].A = FieldAttribute.予約;

            D["KOE070_T_1_6_1"].A = FieldAttribute.予約;

            D["KOE070_T_1_6_2"].A = FieldAttribute.予約;

            D["KOE070_T_1_6_3"].A = FieldAttribute.予約;

            D["KOE070_T_1_6_4"].A = FieldAttribute.予約;

            D["KOE070_T_1_6_5"].A = FieldAttribute.予約;

            D["KOE070_T_1_6_6"].A = FieldAttribute.予約;

            D["KOE070_T_1_6_7"].A = FieldAttribute.予約;

            D["KOE070_T_1_6_8"].A = FieldAttribute.予約;

            D["KOE070_T_1_6_9"].A = FieldAttribute.予約;

            // This is the only KOE070_T_2 key given an attribute. NinthSyusei deletes KOE070_T_2
            // items 1 to 8 of groups 1 to 6, so item 9 of group 6 keeps its value.
            D["KOE070_T_2_6_9"].A = FieldAttribute.予約;

        }
        #endregion

        #region ThirdSyusei
        /// <summary>
        /// Rewrites a code of 0 to "1" and leaves every other code as it is. After this, no code-0
        /// branch in this class can be reached for this D, so calling FirstSyusei or SecondSyusei
        /// again would take the non-zero sources.
        /// </summary>
        public static void ThirdSyusei(DataManager D) {
            if (D["X_KKIHON_T_1_22_1"].C == 0) D["X_KKIHON_T_1_22_1"].SS = "1";
        }
        #endregion

        #region NinthSyusei
        /// <summary>
        /// Copies one value, then passes a long fixed list of keys to D.DeleteValue and empties
        /// several tables in D.T. Runs last among the steps, so nothing earlier in Execute rewrites
        /// these keys before the recalculation.
        /// </summary>
        public static void NinthSyusei(DataManager D) {
            // Unconditional copy, done here rather than in FirstSyusei. It lands on a key that
            // SecondSyusei did not mark 予約.
            D["KOA029_T_3_3_16"].SS = D["KOA025_T_6_1_13"].S;

            //# 予備3クリア
            D.DeleteValue("KOA029_T_5_1_1");
            // KOA029_T_5 keys: groups 1 and 4 have two items each, and groups 2 and 3 have three
            // and two.
            D.DeleteValue("KOA029_T_5_1_2");
            D.DeleteValue("KOA029_T_5_2_1");
            D.DeleteValue("KOA029_T_5_2_2");
            D.DeleteValue("KOA029_T_5_2_3");
            D.DeleteValue("KOA029_T_5_3_1");
            D.DeleteValue("KOA029_T_5_3_2");
            D.DeleteValue("KOA029_T_5_4_1");
            D.DeleteValue("KOA029_T_5_4_2");

            //# 区分別公的年金等の収入金額
            D.DeleteValue("KOA029_T_6_1_1");
            // Two groups of three items under KOA029_T_6.
            D.DeleteValue("KOA029_T_6_1_2");
            D.DeleteValue("KOA029_T_6_1_3");
            D.DeleteValue("KOA029_T_6_2_1");
            D.DeleteValue("KOA029_T_6_2_2");
            D.DeleteValue("KOA029_T_6_2_3");

            //# 区分別上記以外の公的年金等の収入金額
            D.DeleteValue("KOA029_T_7_1_1");
            // Three groups of three items under KOA029_T_7.
            D.DeleteValue("KOA029_T_7_1_2");
            D.DeleteValue("KOA029_T_7_1_3");
            D.DeleteValue("KOA029_T_7_2_1");
            D.DeleteValue("KOA029_T_7_2_2");
            D.DeleteValue("KOA029_T_7_2_3");
            D.DeleteValue("KOA029_T_7_3_1");
            D.DeleteValue("KOA029_T_7_3_2");
            D.DeleteValue("KOA029_T_7_3_3");

            //# 配偶者・扶養親族の合計所得金額
            D.DeleteValue("KOA029_T_8_1_1");
            // Three groups of two items under KOA029_T_8.
            D.DeleteValue("KOA029_T_8_1_2");
            D.DeleteValue("KOA029_T_8_2_1");
            D.DeleteValue("KOA029_T_8_2_2");
            D.DeleteValue("KOA029_T_8_3_1");
            D.DeleteValue("KOA029_T_8_3_2");

            //# 予備4クリア
            D.DeleteValue("KOA029_T_9_0_5");
            // Item 5 of group 0 plus items 1 to 13 of group 1 under KOA029_T_9.
            D.DeleteValue("KOA029_T_9_1_1");
            D.DeleteValue("KOA029_T_9_1_2");
            D.DeleteValue("KOA029_T_9_1_3");
            D.DeleteValue("KOA029_T_9_1_4");
            D.DeleteValue("KOA029_T_9_1_5");
            D.DeleteValue("KOA029_T_9_1_6");
            D.DeleteValue("KOA029_T_9_1_7");
            D.DeleteValue("KOA029_T_9_1_8");
            D.DeleteValue("KOA029_T_9_1_9");
            D.DeleteValue("KOA029_T_9_1_10");
            D.DeleteValue("KOA029_T_9_1_11");
            D.DeleteValue("KOA029_T_9_1_12");
            D.DeleteValue("KOA029_T_9_1_13");

            //# 扶養親族にかかる給与支払者テーブルをクリアする
            D.T.Tables["KOE0101"].Rows.Clear();
            // Empties all rows of KOE0101, KOE0201 and KOE0301 rather than single keys. The tables
            // themselves stay in D.T.T, so later code can still look them up by name.
            D.T.Tables["KOE0201"].Rows.Clear();
            D.T.Tables["KOE0301"].Rows.Clear();

            //# KOE040
            D.DeleteValue("KOE040_T_2_4_1");
            // Only the first three items of KOE040_T_2_4 are deleted. Item 4 was given an
            // attribute in SecondSyusei instead.
            D.DeleteValue("KOE040_T_2_4_2");
            D.DeleteValue("KOE040_T_2_4_3");

            //# KOE050
            D.DeleteValue("KOE050_T_2_1_1");
            // Deletes KOE050_T_2 groups 1 to 5, three items each.
            D.DeleteValue("KOE050_T_2_1_2");
            D.DeleteValue("KOE050_T_2_1_3");
            D.DeleteValue("KOE050_T_2_2_1");
            D.DeleteValue("KOE050_T_2_2_2");
            D.DeleteValue("KOE050_T_2_2_3");
            D.DeleteValue("KOE050_T_2_3_1");
            D.DeleteValue("KOE050_T_2_3_2");
            D.DeleteValue("KOE050_T_2_3_3");
            D.DeleteValue("KOE050_T_2_4_1");
            D.DeleteValue("KOE050_T_2_4_2");
            D.DeleteValue("KOE050_T_2_4_3");
            D.DeleteValue("KOE050_T_2_5_1");
            D.DeleteValue("KOE050_T_2_5_2");
            D.DeleteValue("KOE050_T_2_5_3");

            //# KOE060
            D.DeleteValue("KOE060_T_1_1_1");
            // Deletes KOE060_T_1 groups 1 to 6, items 1 to 15 each. Item 16 of group 6 is left,
            // because SecondSyusei gave it an attribute.
            D.DeleteValue("KOE060_T_1_1_2");
            D.DeleteValue("KOE060_T_1_1_3");
            D.DeleteValue("KOE060_T_1_1_4");
            D.DeleteValue("KOE060_T_1_1_5");
            D.DeleteValue("KOE060_T_1_1_6");
            D.DeleteValue("KOE060_T_1_1_7");
            D.DeleteValue("KOE060_T_1_1_8");
            D.DeleteValue("KOE060_T_1_1_9");
            D.DeleteValue("KOE060_T_1_1_10");
            D.DeleteValue("KOE060_T_1_1_11");
            D.DeleteValue("KOE060_T_1_1_12");
            D.DeleteValue("KOE060_T_1_1_13");
            D.DeleteValue("KOE060_T_1_1_14");
            D.DeleteValue("KOE060_T_1_1_15");
            D.DeleteValue("KOE060_T_1_2_1");
            D.DeleteValue("KOE060_T_1_2_2");
            D.DeleteValue("KOE060_T_1_2_3");
            D.DeleteValue("KOE060_T_1_2_4");
            D.DeleteValue("KOE060_T_1_2_5");
            D.DeleteValue("KOE060_T_1_2_6");
            D.DeleteValue("KOE060_T_1_2_7");
            D.DeleteValue("KOE060_T_1_2_8");
            D.DeleteValue("KOE060_T_1_2_9");
            D.DeleteValue("KOE060_T_1_2_10");
            D.DeleteValue("KOE060_T_1_2_11");
            D.DeleteValue("KOE060_T_1_2_12");
            D.DeleteValue("KOE060_T_1_2_13");
            D.DeleteValue("KOE060_T_1_2_14");
            D.DeleteValue("KOE060_T_1_2_15");
            D.DeleteValue("KOE060_T_1_3_1");
            D.DeleteValue("KOE060_T_1_3_2");
            D.DeleteValue("KOE060_T_1_3_3");
            D.DeleteValue("KOE060_T_1_3_4");
            D.DeleteValue("KOE060_T_1_3_5");
            D.DeleteValue("KOE060_T_1_3_6");
            D.DeleteValue("KOE060_T_1_3_7");
            D.DeleteValue("KOE060_T_1_3_8");
            D.DeleteValue("KOE060_T_1_3_9");
            D.DeleteValue("KOE060_T_1_3_10");
            D.DeleteValue("KOE060_T_1_3_11");
            D.DeleteValue("KOE060_T_1_3_12");
            D.DeleteValue("KOE060_T_1_3_13");
            D.DeleteValue("KOE060_T_1_3_14");
            D.DeleteValue("KOE060_T_1_3_15");
            D.DeleteValue("KOE060_T_1_4_1");
            D.DeleteValue("KOE060_T_1_4_2");
            D.DeleteValue("KOE060_T_1_4_3");
            D.DeleteValue("KOE060_T_1_4_4");
            D.DeleteValue("KOE060_T_1_4_5");
            D.DeleteValue("KOE060_T_1_4_6");
            D.DeleteValue("KOE060_T_1_4_7");
            D.DeleteValue("KOE060_T_1_4_8");
            D.DeleteValue("KOE060_T_1_4_9");
            D.DeleteValue("KOE060_T_1_4_10");
            D.DeleteValue("KOE060_T_1_4_11");
            D.DeleteValue("KOE060_T_1_4_12");
            D.DeleteValue("KOE060_T_1_4_13");
            D.DeleteValue("KOE060_T_1_4_14");
            D.DeleteValue("KOE060_T_1_4_15");
            D.DeleteValue("KOE060_T_1_5_1");
            D.DeleteValue("KOE060_T_1_5_2");
            D.DeleteValue("KOE060_T_1_5_3");
            D.DeleteValue("KOE060_T_1_5_4");
            D.DeleteValue("KOE060_T_1_5_5");
            D.DeleteValue("KOE060_T_1_5_6");
            D.DeleteValue("KOE060_T_1_5_7");
            D.DeleteValue("KOE060_T_1_5_8");
            D.DeleteValue("KOE060_T_1_5_9");
            D.DeleteValue("KOE060_T_1_5_10");
            D.DeleteValue("KOE060_T_1_5_11");
            D.DeleteValue("KOE060_T_1_5_12");
            D.DeleteValue("KOE060_T_1_5_13");
            D.DeleteValue("KOE060_T_1_5_14");
            D.DeleteValue("KOE060_T_1_5_15");
            D.DeleteValue("KOE060_T_1_6_1");
            D.DeleteValue("KOE060_T_1_6_2");
            D.DeleteValue("KOE060_T_1_6_3");
            D.DeleteValue("KOE060_T_1_6_4");
            D.DeleteValue("KOE060_T_1_6_5");
            D.DeleteValue("KOE060_T_1_6_6");
            D.DeleteValue("KOE060_T_1_6_7");
            D.DeleteValue("KOE060_T_1_6_8");
            D.DeleteValue("KOE060_T_1_6_9");
            D.DeleteValue("KOE060_T_1_6_10");
            D.DeleteValue("KOE060_T_1_6_11");
            D.DeleteValue("KOE060_T_1_6_12");
            D.DeleteValue("KOE060_T_1_6_13");
            D.DeleteValue("KOE060_T_1_6_14");
            D.DeleteValue("KOE060_T_1_6_15");
            // Deletes KOE060_T_2 groups 1 to 5, three items each.
            D.DeleteValue("KOE060_T_2_1_1");
            D.DeleteValue("KOE060_T_2_1_2");
            D.DeleteValue("KOE060_T_2_1_3");
            D.DeleteValue("KOE060_T_2_2_1");
            D.DeleteValue("KOE060_T_2_2_2");
            D.DeleteValue("KOE060_T_2_2_3");
            D.DeleteValue("KOE060_T_2_3_1");
            D.DeleteValue("KOE060_T_2_3_2");
            D.DeleteValue("KOE060_T_2_3_3");
            D.DeleteValue("KOE060_T_2_4_1");
            D.DeleteValue("KOE060_T_2_4_2");
            D.DeleteValue("KOE060_T_2_4_3");
            D.DeleteValue("KOE060_T_2_5_1");
            D.DeleteValue("KOE060_T_2_5_2");
            D.DeleteValue("KOE060_T_2_5_3");

            //# KOE070
            D.DeleteValue("KOE070_T_2_1_1");
            // Deletes KOE070_T_2 groups 1 to 6, items 1 to 8 each. This covers every KOE070_T_2
            // key that SecondSyusei did not mark.
            D.DeleteValue("KOE070_T_2_1_2");
            D.DeleteValue("KOE070_T_2_1_3");
            D.DeleteValue("KOE070_T_2_1_4");
            D.DeleteValue("KOE070_T_2_1_5");
            D.DeleteValue("KOE070_T_2_1_6");
            D.DeleteValue("KOE070_T_2_1_7");
            D.DeleteValue("KOE070_T_2_1_8");
            D.DeleteValue("KOE070_T_2_2_1");
            D.DeleteValue("KOE070_T_2_2_2");
            D.DeleteValue("KOE070_T_2_2_3");
            D.DeleteValue("KOE070_T_2_2_4");
            D.DeleteValue("KOE070_T_2_2_5");
            D.DeleteValue("KOE070_T_2_2_6");
            D.DeleteValue("KOE070_T_2_2_7");
            D.DeleteValue("KOE070_T_2_2_8");
            D.DeleteValue("KOE070_T_2_3_1");
            D.DeleteValue("KOE070_T_2_3_2");
            D.DeleteValue("KOE070_T_2_3_3");
            D.DeleteValue("KOE070_T_2_3_4");
            D.DeleteValue("KOE070_T_2_3_5");
            D.DeleteValue("KOE070_T_2_3_6");
            D.DeleteValue("KOE070_T_2_3_7");
            D.DeleteValue("KOE070_T_2_3_8");
            D.DeleteValue("KOE070_T_2_4_1");
            D.DeleteValue("KOE070_T_2_4_2");
            D.DeleteValue("KOE070_T_2_4_3");
            D.DeleteValue("KOE070_T_2_4_4");
            D.DeleteValue("KOE070_T_2_4_5");
            D.DeleteValue("KOE070_T_2_4_6");
            D.DeleteValue("KOE070_T_2_4_7");
            D.DeleteValue("KOE070_T_2_4_8");
            D.DeleteValue("KOE070_T_2_5_1");
            D.DeleteValue("KOE070_T_2_5_2");
            D.DeleteValue("KOE070_T_2_5_3");
            D.DeleteValue("KOE070_T_2_5_4");
            D.DeleteValue("KOE070_T_2_5_5");
            D.DeleteValue("KOE070_T_2_5_6");
            D.DeleteValue("KOE070_T_2_5_7");
            D.DeleteValue("KOE070_T_2_5_8");
            D.DeleteValue("KOE070_T_2_6_1");
            D.DeleteValue("KOE070_T_2_6_2");
            D.DeleteValue("KOE070_T_2_6_3");
            D.DeleteValue("KOE070_T_2_6_4");
            D.DeleteValue("KOE070_T_2_6_5");
            D.DeleteValue("KOE070_T_2_6_6");
            D.DeleteValue("KOE070_T_2_6_7");
            D.DeleteValue("KOE070_T_2_6_8");

            //# 寡婦にかかる給与支払者テーブルをクリアする
            D.T.Tables["KOE0801"].Rows.Clear();
            // Empties all rows of KOE0801 and KOE0901 in the same way as the earlier table group.
            D.T.Tables["KOE0901"].Rows.Clear();

            //# TEA060
            D.DeleteValue("TEA060_T_2_3_1");
            // Deletes TEA060_T_2_3 items 1 to 15, TEA060_T_2_4 items 14 to 21 (items 1 to 13 of
            // that group are kept), and TEA060_T_2_5 items 1 to 24.
            D.DeleteValue("TEA060_T_2_3_2");
            D.DeleteValue("TEA060_T_2_3_3");
            D.DeleteValue("TEA060_T_2_3_4");
            D.DeleteValue("TEA060_T_2_3_5");
            D.DeleteValue("TEA060_T_2_3_6");
            D.DeleteValue("TEA060_T_2_3_7");
            D.DeleteValue("TEA060_T_2_3_8");
            D.DeleteValue("TEA060_T_2_3_9");
            D.DeleteValue("TEA060_T_2_3_10");
            D.DeleteValue("TEA060_T_2_3_11");
            D.DeleteValue("TEA060_T_2_3_12");
            D.DeleteValue("TEA060_T_2_3_13");
            D.DeleteValue("TEA060_T_2_3_14");
            D.DeleteValue("TEA060_T_2_3_15");
            D.DeleteValue("TEA060_T_2_4_14");
            D.DeleteValue("TEA060_T_2_4_15");
            D.DeleteValue("TEA060_T_2_4_16");
            D.DeleteValue("TEA060_T_2_4_17");
            D.DeleteValue("TEA060_T_2_4_18");
            D.DeleteValue("TEA060_T_2_4_19");
            D.DeleteValue("TEA060_T_2_4_20");
            D.DeleteValue("TEA060_T_2_4_21");
            D.DeleteValue("TEA060_T_2_5_1");
            D.DeleteValue("TEA060_T_2_5_2");
            D.DeleteValue("TEA060_T_2_5_3");
            D.DeleteValue("TEA060_T_2_5_4");
            D.DeleteValue("TEA060_T_2_5_5");
            D.DeleteValue("TEA060_T_2_5_6");
            D.DeleteValue("TEA060_T_2_5_7");
            D.DeleteValue("TEA060_T_2_5_8");
            D.DeleteValue("TEA060_T_2_5_9");
            D.DeleteValue("TEA060_T_2_5_10");
            D.DeleteValue("TEA060_T_2_5_11");
            D.DeleteValue("TEA060_T_2_5_12");
            D.DeleteValue("TEA060_T_2_5_13");
            D.DeleteValue("TEA060_T_2_5_14");
            D.DeleteValue("TEA060_T_2_5_15");
            D.DeleteValue("TEA060_T_2_5_16");
            D.DeleteValue("TEA060_T_2_5_17");
            D.DeleteValue("TEA060_T_2_5_18");
            D.DeleteValue("TEA060_T_2_5_19");
            D.DeleteValue("TEA060_T_2_5_20");
            D.DeleteValue("TEA060_T_2_5_21");
            D.DeleteValue("TEA060_T_2_5_22");
            D.DeleteValue("TEA060_T_2_5_23");
            D.DeleteValue("TEA060_T_2_5_24");
            // Deletes TEA060_T_3 groups 1 to 5, items 1 to 9 each.
            D.DeleteValue("TEA060_T_3_1_1");
            D.DeleteValue("TEA060_T_3_1_2");
            D.DeleteValue("TEA060_T_3_1_3");
            D.DeleteValue("TEA060_T_3_1_4");
            D.DeleteValue("TEA060_T_3_1_5");
            D.DeleteValue("TEA060_T_3_1_6");
            D.DeleteValue("TEA060_T_3_1_7");
            D.DeleteValue("TEA060_T_3_1_8");
            D.DeleteValue("TEA060_T_3_1_9");
            D.DeleteValue("TEA060_T_3_2_1");
            D.DeleteValue("TEA060_T_3_2_2");
            D.DeleteValue("TEA060_T_3_2_3");
            D.DeleteValue("TEA060_T_3_2_4");
            D.DeleteValue("TEA060_T_3_2_5");
            D.DeleteValue("TEA060_T_3_2_6");
            D.DeleteValue("TEA060_T_3_2_7");
            D.DeleteValue("TEA060_T_3_2_8");
            D.DeleteValue("TEA060_T_3_2_9");
            D.DeleteValue("TEA060_T_3_3_1");
            D.DeleteValue("TEA060_T_3_3_2");
            D.DeleteValue("TEA060_T_3_3_3");
            D.DeleteValue("TEA060_T_3_3_4");
            D.DeleteValue("TEA060_T_3_3_5");
            D.DeleteValue("TEA060_T_3_3_6");
            D.DeleteValue("TEA060_T_3_3_7");
            D.DeleteValue("TEA060_T_3_3_8");
            D.DeleteValue("TEA060_T_3_3_9");
            D.DeleteValue("TEA060_T_3_4_1");
            D.DeleteValue("TEA060_T_3_4_2");
            D.DeleteValue("TEA060_T_3_4_3");
            D.DeleteValue("TEA060_T_3_4_4");
            D.DeleteValue("TEA060_T_3_4_5");
            D.DeleteValue("TEA060_T_3_4_6");
            D.DeleteValue("TEA060_T_3_4_7");
            D.DeleteValue("TEA060_T_3_4_8");
            D.DeleteValue("TEA060_T_3_4_9");
            D.DeleteValue("TEA060_T_3_5_1");
            D.DeleteValue("TEA060_T_3_5_2");
            D.DeleteValue("TEA060_T_3_5_3");
            D.DeleteValue("TEA060_T_3_5_4");
            D.DeleteValue("TEA060_T_3_5_5");
            D.DeleteValue("TEA060_T_3_5_6");
            D.DeleteValue("TEA060_T_3_5_7");
            D.DeleteValue("TEA060_T_3_5_8");
            D.DeleteValue("TEA060_T_3_5_9");

            //# 未成年者にかかる給与支払者テーブルをクリアする
            D.T.Tables["KOE1001"].Rows.Clear();
            // Empties all rows of KOE1001, KOE1002 and KOE1003. This is the last change before
            // Execute runs its checks and the recalculation.
            D.T.Tables["KOE1002"].Rows.Clear();
            D.T.Tables["KOE1003"].Rows.Clear();
        }
        #endregion

    }
}
