// Stand-in for the Aliyun machine-translation SDK (aliyun-net-sdk-core and aliyun-net-sdk-alimt),
// which no registry here serves. It holds only the members image_translate calls. Each request is
// sent as JSON over HTTP to <appSettings "ali_mt_endpoint">/<action>, the machine-translation part
// of the stub server in stubs/server.
using System;
using System.Configuration;
using System.Net;
using System.Text;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Profile;
using Newtonsoft.Json;

namespace Aliyun.Acs.Core.Profile
{
    public interface IClientProfile
    {
        string RegionId { get; }
        string AccessKeyId { get; }
    }

    public class DefaultProfile : IClientProfile
    {
        public string RegionId { get; private set; }
        public string AccessKeyId { get; private set; }

        /// <summary>The secret would sign the requests; the stub server checks no signature.</summary>
        public static DefaultProfile GetProfile(string regionId, string accessKeyId, string secret)
        {
            return new DefaultProfile { RegionId = regionId, AccessKeyId = accessKeyId };
        }
    }
}

namespace Aliyun.Acs.Core.Exceptions
{
    public class ServerException : Exception
    {
        public ServerException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>The request got no answer at all, as when the service can't be reached.</summary>
    public class ClientException : Exception
    {
        public ClientException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace Aliyun.Acs.Core
{
    public class HttpResponse
    {
        public byte[] Content { get; set; }
    }

    public class AcsResponse
    {
        [JsonIgnore]
        public HttpResponse HttpResponse { get; set; }
    }

    /// <summary>The action name is the class name without "Request".</summary>
    public abstract class AcsRequest<T> where T : AcsResponse
    {
        [JsonIgnore]
        public string ActionName
        {
            get { return GetType().Name.Substring(0, GetType().Name.Length - "Request".Length); }
        }
    }

    public class DefaultAcsClient
    {
        /// <summary>Where the requests go; read from the setting, a run may point it elsewhere.</summary>
        public static string Endpoint = ConfigurationManager.AppSettings["ali_mt_endpoint"];

        private readonly IClientProfile profile;

        public DefaultAcsClient(IClientProfile profile)
        {
            this.profile = profile;
        }

        public T GetAcsResponse<T>(AcsRequest<T> request) where T : AcsResponse
        {
            WebClient client = new WebClient();
            client.Headers[HttpRequestHeader.ContentType] = "application/json";
            client.Headers["x-acs-region-id"] = profile.RegionId;
            client.Headers["x-acs-accesskey-id"] = profile.AccessKeyId;
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request));
            byte[] content;
            try
            {
                content = client.UploadData(Endpoint.TrimEnd('/') + "/" + request.ActionName, body);
            }
            catch (WebException e) when (e.Response != null)
            {
                throw new ServerException(request.ActionName + ": " + e.Message, e);
            }
            catch (WebException e)
            {
                throw new ClientException(request.ActionName + ": " + e.Message, e);
            }
            T response = JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(content));
            response.HttpResponse = new HttpResponse { Content = content };
            return response;
        }
    }
}

namespace Aliyun.Acs.alimt.Model.V20181012
{
    public class CreateImageTranslateTaskRequest : Core.AcsRequest<CreateImageTranslateTaskResponse>
    {
        public string SourceLanguage { get; set; }
        public string TargetLanguage { get; set; }
        public string UrlList { get; set; }
    }

    public class CreateImageTranslateTaskResponse : Core.AcsResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public TaskData Data { get; set; }

        public class TaskData
        {
            public string TaskId { get; set; }
        }
    }

    public class GetImageTranslateTaskRequest : Core.AcsRequest<GetImageTranslateTaskResponse>
    {
        public string TaskId { get; set; }
    }

    public class GetImageTranslateTaskResponse : Core.AcsResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public TaskResult Data { get; set; }

        public class TaskResult
        {
            public string ImageData { get; set; }
        }
    }

    public class GetImageTranslateRequest : Core.AcsRequest<GetImageTranslateResponse>
    {
        public string SourceLanguage { get; set; }
        public string TargetLanguage { get; set; }
        public string Url { get; set; }
    }

    public class GetImageTranslateResponse : Core.AcsResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public ImageResult Data { get; set; }

        public class ImageResult
        {
            public string Url { get; set; }
        }
    }
}
