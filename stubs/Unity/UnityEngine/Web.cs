// Stand-in for Unity's WWW, WWWForm and JsonUtility: real HTTP with HttpClient, JSON through Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    /// <summary>A GET, or a form POST; yield on it until it is done. <c>error</c> is set when it fails.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// The 10-second timeout belongs to this stub. Unity's WWW has no such limit.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        public string text { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
        public int bytesDownloaded { get { return bytes.Length; } }
        public override bool keepWaiting { get { return !isDone; } }
        internal override void Settle() { task.Wait(); }

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form) { task = Send(url, form); }

        async Task Send(string url, WWWForm form)
        {
            try
            {
                using (var response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                {
                    bytes = await response.Content.ReadAsByteArrayAsync();
                    text = System.Text.Encoding.UTF8.GetString(bytes);
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
                text = "";
            }
        }

        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
        public void Dispose() { }
    }

    public static class JsonUtility
    {
        /// <summary>Public fields and [SerializeField] fields, as Unity serializes them.</summary>
        class Fields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                foreach (var f in objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized) members.Add(f);
                return members;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new Fields() };
        /// <summary>
        /// Newtonsoft.Json also writes dictionaries and top-level arrays or lists. Unity's
        /// JsonUtility does not serialize these.
        /// </summary>
        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, settings); }
        public static T FromJson<T>(string json)
        {
            T obj = JsonConvert.DeserializeObject<T>(json, settings);
            Empty(obj);
            return obj;
        }

        /// <summary>As Unity's serializer, a list or array field missing from the JSON is empty, not null.</summary>
        static void Empty(object obj)
        {
            if (obj == null || obj is string || obj.GetType().IsPrimitive) return;
            foreach (var f in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized) continue;
                object value = f.GetValue(obj);
                if (value == null && f.FieldType.IsArray) f.SetValue(obj, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (value == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(f.FieldType));
                else if (value is System.Collections.IEnumerable items && !(value is string)) foreach (var item in items) Empty(item);
            }
        }
    }
}
