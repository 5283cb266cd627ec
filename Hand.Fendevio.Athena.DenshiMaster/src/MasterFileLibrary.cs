/*
 * Reports whether a city code is listed in the city master, a comma-separated text resource
 * embedded in the assembly. The static CityCodes getter builds the code set on first use, and
 * every instance shares it after that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Hand.Fendevio.Athena.DenshiMaster
{
    /// <summary>
    /// マスターファイル参照クラス
    /// </summary>
    public class MasterFileLibrary
    {
        /// <summary>市町村マスターのコード。アセンブリに埋め込んだ CityMaster.txt (コード,名称) から一度だけ読みます。</summary>
        private static HashSet<string> cityCodes;

        /// <summary>
        /// 市町村コードが市町村マスターにあるかを返します。
        /// </summary>
        public bool IsExistCityCode(string cityCode_)
        {
            // The match is exact and case-sensitive against the first column, so a code with
            // surrounding spaces does not match.
            return CityCodes.Contains(cityCode_);
        }

        private static HashSet<string> CityCodes
        {
            get
            {
                if (cityCodes == null)
                {
                    HashSet<string> codes = new HashSet<string>();
                    Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Hand.Fendevio.Athena.DenshiMaster.CityMaster.txt");
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string[] item = line.Split(',');
                            // Only lines with exactly two fields count, so a blank line, a line
                            // with no comma, or a name that contains a comma is skipped.
                            if (item.Length == 2)
                            {
                                codes.Add(item[0]);
                            }
                        }
                    }
                    // The field is assigned only after the whole resource is read, so later calls
                    // reuse the finished set.
                    cityCodes = codes;
                }
                return cityCodes;
            }
        }
    }
}
