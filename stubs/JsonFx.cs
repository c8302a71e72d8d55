// Stand-in for JsonFx (not served by NuGet): the two calls the game makes, handed on to Newtonsoft.Json.
namespace JsonFx.Json {
	public static class JsonReader {
		/// <summary>
		/// Returns the default of T (null for classes) for an empty string.
		/// </summary>
		public static T Deserialize<T>(string value) {
			if(string.IsNullOrEmpty(value)) {
				return default(T);
			}
			return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
		}
	}

	public static class JsonWriter {
		public static string Serialize(object value) {
			return Newtonsoft.Json.JsonConvert.SerializeObject(value);
		}
	}
}
