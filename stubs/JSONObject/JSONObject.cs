// Stand-in for the JSONObject library: only the members the game's scripts call, plus reading a
// config file. Newtonsoft.Json does the parsing and printing.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Unlike the JSONObject library, which first turns a non-array into an ARRAY, Add here throws when
/// called on a NULL, STRING, NUMBER or BOOL object, because list is only made for ARRAY and OBJECT.
/// </summary>
public class JSONObject {
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type;
	public string str;
	public float n;
	public bool b;
	public List<JSONObject> list;
	public List<string> keys;

	public JSONObject(Type t) {
		type = t;
		if (t == Type.ARRAY || t == Type.OBJECT)
			list = new List<JSONObject>();
		if (t == Type.OBJECT)
			keys = new List<string>();
	}

	public JSONObject(string jsonText) : this(Read(jsonText)) {
	}

	JSONObject(JToken token) : this(KindOf(token)) {
		switch (type) {
		case Type.STRING: str = (string)token; break;
		case Type.NUMBER: n = (float)token; break;
		case Type.BOOL: b = (bool)token; break;
		case Type.ARRAY:
			foreach (JToken item in token)
				list.Add(new JSONObject(item));
			break;
		case Type.OBJECT:
			foreach (JProperty p in ((JObject)token).Properties())
				AddField(p.Name, new JSONObject(p.Value));
			break;
		}
	}

	// Dates are left as strings: a config file means them as text.
	static JToken Read(string jsonText) {
		using (var reader = new JsonTextReader(new StringReader(jsonText)) { DateParseHandling = DateParseHandling.None })
			return JToken.ReadFrom(reader);
	}

	static Type KindOf(JToken token) {
		switch (token.Type) {
		case JTokenType.Object: return Type.OBJECT;
		case JTokenType.Array: return Type.ARRAY;
		case JTokenType.Integer:
		case JTokenType.Float: return Type.NUMBER;
		case JTokenType.Boolean: return Type.BOOL;
		case JTokenType.String: return Type.STRING;
		default: return Type.NULL;
		}
	}

	public void Add(float value) {
		list.Add(new JSONObject(Type.NUMBER) { n = value });
	}

	public void Add(JSONObject value) {
		list.Add(value);
	}

	/// <summary>
	/// AddField likewise throws here on anything made as other than OBJECT, because keys is null;
	/// the library converts the object to OBJECT first.
	/// </summary>
	public void AddField(string name, JSONObject value) {
		keys.Add(name);
		list.Add(value);
	}

	public JSONObject GetField(string name) {
		int i = keys == null ? -1 : keys.IndexOf(name);
		return i < 0 ? null : list[i];
	}

	JToken ToToken() {
		switch (type) {
		case Type.STRING: return new JValue(str);
		case Type.BOOL: return new JValue(b);
		// Whole numbers print without a fraction, as 3 rather than 3.0.
		case Type.NUMBER: return n == (long)n ? new JValue((long)n) : new JValue(n);
		case Type.ARRAY:
			var arr = new JArray();
			foreach (JSONObject item in list)
				arr.Add(item == null ? JValue.CreateNull() : item.ToToken());
			return arr;
		case Type.OBJECT:
			var obj = new JObject();
			for (int i = 0; i < keys.Count; i++)
				obj[keys[i]] = list[i] == null ? JValue.CreateNull() : list[i].ToToken();
			return obj;
		default: return JValue.CreateNull();
		}
	}

	public override string ToString() {
		return ToToken().ToString(Formatting.None);
	}
}
