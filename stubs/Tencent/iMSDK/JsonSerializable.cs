// Stand-in for the iMSDK's JSON-mapped base class: a subclass names the JSON key of each field with
// [JsonProp]; the constructors read the fields from JSON text or an already-parsed object, nested
// JsonSerializable fields and [JsonListProp] lists included, and ToString writes them back as JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Tencent.iMSDK.MiniJSON;

namespace Tencent.iMSDK
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonPropAttribute : Attribute
    {
        public readonly string Name;
        public JsonPropAttribute(string name) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonListPropAttribute : Attribute
    {
        public readonly Type ItemType;
        public JsonListPropAttribute(Type itemType) { ItemType = itemType; }
    }

    public class JsonSerializable
    {
        public JsonSerializable()
        {
        }

        public JsonSerializable(string param)
        {
            Read(Json.Deserialize(param));
        }

        public JsonSerializable(object json)
        {
            Read(json is string ? Json.Deserialize((string)json) : json);
        }

        private IEnumerable<KeyValuePair<FieldInfo, JsonPropAttribute>> Props()
        {
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                JsonPropAttribute prop = (JsonPropAttribute)Attribute.GetCustomAttribute(f, typeof(JsonPropAttribute));
                if (prop != null)
                {
                    yield return new KeyValuePair<FieldInfo, JsonPropAttribute>(f, prop);
                }
            }
        }

        private void Read(object json)
        {
            IDictionary<string, object> dict = json as IDictionary<string, object>;
            if (dict == null)
            {
                return;
            }
            foreach (KeyValuePair<FieldInfo, JsonPropAttribute> p in Props())
            {
                object value;
                if (dict.TryGetValue(p.Value.Name, out value))
                {
                    JsonListPropAttribute list = (JsonListPropAttribute)Attribute.GetCustomAttribute(p.Key, typeof(JsonListPropAttribute));
                    p.Key.SetValue(this, ConvertValue(value, p.Key.FieldType, list != null ? list.ItemType : null));
                }
            }
        }

        private static object ConvertValue(object value, Type type, Type itemType)
        {
            if (type == typeof(string))
            {
                if (value == null) return null;
                if (value is IDictionary || value is IList) return Json.Serialize(value);
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            string text = value as string;
            if (text != null && (text.StartsWith("{") || text.StartsWith("[")))
            {
                value = Json.Deserialize(text);
            }
            if (typeof(JsonSerializable).IsAssignableFrom(type))
            {
                return Activator.CreateInstance(type, new object[] { value });
            }
            if (typeof(IList).IsAssignableFrom(type) && value is IList)
            {
                Type elem = itemType ?? (type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object));
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    result.Add(ConvertValue(item, elem, null));
                }
                return result;
            }
            if (type == typeof(bool))
            {
                if (value is bool) return value;
                if (value is string) return ((string)value).ToLowerInvariant() == "true" || (string)value == "1";
                return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(object))
            {
                return value;
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public Dictionary<string, object> ToDictionary()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            foreach (KeyValuePair<FieldInfo, JsonPropAttribute> p in Props())
            {
                dict[p.Value.Name] = ToJsonValue(p.Key.GetValue(this));
            }
            return dict;
        }

        private static object ToJsonValue(object value)
        {
            JsonSerializable js = value as JsonSerializable;
            if (js != null)
            {
                return js.ToDictionary();
            }
            if (value is IList && !(value is string))
            {
                List<object> list = new List<object>();
                foreach (object o in (IList)value) list.Add(ToJsonValue(o));
                return list;
            }
            return value;
        }

        public override string ToString()
        {
            return Json.Serialize(ToDictionary());
        }
    }
}
