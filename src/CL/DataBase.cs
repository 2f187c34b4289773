/*
 * Persists an object as encrypted JSON in a file named after its runtime type. Save serializes
 * with LitJson and encrypts; Read decrypts and deserializes with Newtonsoft, and saves the
 * passed-in value as the default when nothing readable comes back.
 */
using UnityEngine;
namespace CL
{
    public class DataBase
    {
        private const string AesKey = "YOUR_AES_KEY_16B";

        #region ------操作本地数据的简易工具

        public static void Save<T>(T data)
        {
            IOHelper.SaveJsonPersistent(IOHelper.RijndaelEncrypt(LitJson.JsonMapper.ToJson(data), AesKey), data.GetType().ToString());
        }

        public static void Read<T>(ref T data)
        {
            // data must be non-null, since its runtime type names the file.
            string str = IOHelper.ReadJsonPersistent(data.GetType().ToString());

            str = IOHelper.RijndaelDecrypt(str, AesKey);


            if (str == null)
            {
                Save<T>(data);
            }
            else
            {
                Newtonsoft.Json.JsonTextReader reader = new Newtonsoft.Json.JsonTextReader(new System.IO.StringReader(str.Trim()));
                Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();
                data = serializer.Deserialize<T>(reader);

            }

        }
        #endregion
    }

}
