/*
 * Thin wrappers over Newtonsoft.Json's JsonConvert with default settings: one serializes any
 * object, and the other reads a JSON array into a typed list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Dynamic;

namespace zenrara.Common
{
    public class JsonComm
    {
        /// <summary>
        /// 对象转化成JSON字符串
        /// </summary>
        public static string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
        /// <summary>
        /// 字符串转Model对象，注：传入的字符串类型一定要是：List类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="JsonStr"></param>
        /// <returns></returns>
        public static List<T> JsonToModel<T>(string JsonStr)
        {
            // The text must be a JSON array; a single object throws JsonSerializationException,
            // and the literal "null" returns null rather than an empty list.
            return JsonConvert.DeserializeObject<List<T>>(JsonStr);
        }

    }
}
