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
        /// <summary>市町村マスター (コード → 名称)。アセンブリに埋め込んだ CityMaster.txt から一度だけ読みます。</summary>
        private static Dictionary<string, string> cityMaster;

        /// <summary>
        /// 市町村コードが市町村マスターにあるかを返します。
        /// </summary>
        public bool IsExistCityCode(string cityCode_)
        {
            return CityMaster.ContainsKey(cityCode_);
        }

        private static Dictionary<string, string> CityMaster
        {
            get
            {
                if (cityMaster == null)
                {
                    Dictionary<string, string> master = new Dictionary<string, string>();
                    Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Hand.Fendevio.Athena.DenshiMaster.CityMaster.txt");
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string[] item = line.Split(',');
                            if (item.Length == 2)
                            {
                                master[item[0]] = item[1];
                            }
                        }
                    }
                    cityMaster = master;
                }
                return cityMaster;
            }
        }
    }
}
