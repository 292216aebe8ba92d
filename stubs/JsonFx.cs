// Stand-in for JsonFx (the copy in namespace Pathfinding.Serialization.JsonFx): reading and writing JSON through Newtonsoft.Json.
using Newtonsoft.Json;

namespace Pathfinding.Serialization.JsonFx
{
	public class JsonReader
	{
		public static T Deserialize<T>(string value)
		{
			return JsonConvert.DeserializeObject<T>(value);
		}
	}

	public class JsonWriter
	{
		public static string Serialize(object data)
		{
			return JsonConvert.SerializeObject(data);
		}
	}
}
