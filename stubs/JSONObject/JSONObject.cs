// Stand-in for JSONObject, a JSON class that is not on a registry; the JSON work is handed on to
// System.Text.Json.
using System.Text.Json.Nodes;

public class JSONObject
{
    readonly JsonObject json;

    public JSONObject(string text = "")
    {
        json = string.IsNullOrEmpty(text) ? new JsonObject() : JsonNode.Parse(text).AsObject();
    }

    public void AddField(string name, bool value) => json[name] = value;

    public override string ToString() => json.ToJsonString();
}
