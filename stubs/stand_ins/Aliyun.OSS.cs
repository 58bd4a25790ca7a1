// Stand-in for the Aliyun object-storage SDK (Aliyun.OSS.SDK), which no registry here serves. It
// holds only the members image_translate calls. The endpoint handed to OssClient is the base
// address of the object-storage part of the stub server in stubs/server; an object lives at
// <endpoint>/<bucket>/<key>.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Aliyun.OSS.Common;
using Newtonsoft.Json;

namespace Aliyun.OSS.Common
{
    public enum Protocol
    {
        Http,
        Https
    }

    public class ClientConfiguration
    {
        public Protocol Protocol { get; set; }
    }

    public class ClientException : Exception
    {
        public ClientException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace Aliyun.OSS
{
    public enum SignHttpMethod
    {
        Get
    }

    public class DeleteObjectsRequest
    {
        public DeleteObjectsRequest(string bucketName, IList<string> keys, bool quiet)
        {
            BucketName = bucketName;
            Keys = keys;
            Quiet = quiet;
        }

        public string BucketName { get; private set; }
        public IList<string> Keys { get; private set; }
        public bool Quiet { get; private set; }
    }

    public class DeleteObjectsResult
    {
        /// <summary>In quiet mode only the keys that failed; null when every object went.</summary>
        public DeletedObject[] Keys { get; set; }

        public class DeletedObject
        {
            public string Key { get; set; }
        }
    }

    public class OssClient
    {
        private readonly string endpoint;
        private readonly string accessKeyId;

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
            : this(endpoint, accessKeyId, accessKeySecret, new ClientConfiguration())
        {
        }

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret, ClientConfiguration configuration)
        {
            this.endpoint = endpoint.TrimEnd('/');
            this.accessKeyId = accessKeyId;
        }

        private string ObjectUrl(string bucketName, string key)
        {
            return endpoint + "/" + bucketName + "/" + string.Join("/", key.Split('/').Select(Uri.EscapeDataString));
        }

        private byte[] Send(string method, string url, byte[] body)
        {
            try
            {
                return new WebClient().UploadData(url, method, body);
            }
            catch (WebException e)
            {
                throw new ClientException(method + " " + url + ": " + e.Message, e);
            }
        }

        public void PutObject(string bucketName, string key, string fileToUpload)
        {
            Send("PUT", ObjectUrl(bucketName, key), System.IO.File.ReadAllBytes(fileToUpload));
        }

        /// <summary>The object's address with the expiry time and the key id in the query.</summary>
        public Uri GeneratePresignedUri(string bucketName, string key, DateTime expiration, SignHttpMethod method)
        {
            long expires = (long)(expiration.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds;
            return new Uri(ObjectUrl(bucketName, key) + "?Expires=" + expires + "&OSSAccessKeyId=" + Uri.EscapeDataString(accessKeyId));
        }

        public void DeleteObject(string bucketName, string key)
        {
            Send("DELETE", ObjectUrl(bucketName, key), new byte[0]);
        }

        /// <summary>The server answers the JSON list of the keys it could not delete; only quiet
        /// mode is kept, where the result lists just those.</summary>
        public DeleteObjectsResult DeleteObjects(DeleteObjectsRequest request)
        {
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request.Keys));
            byte[] answer = Send("POST", endpoint + "/" + request.BucketName + "?delete", body);
            List<string> failed = JsonConvert.DeserializeObject<List<string>>(Encoding.UTF8.GetString(answer));
            DeleteObjectsResult result = new DeleteObjectsResult();
            if (failed.Count > 0)
            {
                result.Keys = failed.Select(k => new DeleteObjectsResult.DeletedObject { Key = k }).ToArray();
            }
            return result;
        }
    }
}
