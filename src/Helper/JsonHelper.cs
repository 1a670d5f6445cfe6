/*
 * Serializes with System.Text.Json and the relaxed encoder, so non-ASCII text such as Chinese
 * stays unescaped; every call reuses one options instance.
 */
using System.Text.Encodings.Web;
using System.Text.Json;

namespace QuaviNia.XTime.Helper
{
    public static class JsonHelper
    {
        private static readonly JsonSerializerOptions Options = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static string SerializeObject(object value)
        {
            return JsonSerializer.Serialize(value, Options);
        }
    }
}
