// Stand-in for JsonFx 1.x (JsonFx.Json): the two calls the project makes, JsonWriter.Serialize and
// JsonReader.Deserialize<T>, over System.Text.Json. As JsonFx does, public fields are written and read.
using System.Runtime.Serialization;
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonWriter
	{
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

		public static string Serialize(object value)
		{
			try { return JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), Options); }
			catch (System.NotSupportedException e) { throw new SerializationException(e.Message, e); }
		}
	}

	public class JsonReader
	{
		public static T Deserialize<T>(string value) { return JsonSerializer.Deserialize<T>(value, JsonWriter.Options); }
	}
}
