using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;

namespace image_translate
{
    /// <summary>
    /// The translation round's shared state and the calls to the program's own server
    /// (protocol + url + ":" + port + "/api/renrivik/V1/..."). Each call answers null (a number
    /// call 0, the queue -1) when the server can't be reached.
    /// </summary>
    public static class Auto_Translate
    {
        public static string path_of_Translate_picture = string.Empty;
        /// <summary>The files of the current round; index i is uploaded as renrivik38_i.</summary>
        public static string[] file_names;
        /// <summary>Percent shown in the progress label.</summary>
        public static double progress;
        public static int succeed_count;
        /// <summary>The round's folder in object storage.</summary>
        public static string server_folder_name;
        public static int server_Timer_id;
        public static string cpuid;
        public static List<Thread> alist_of_Thread = new List<Thread>();
        /// <summary>How many single-image translation calls run at once.</summary>
        public static Semaphore Semaphore_Translate = new Semaphore(3, 3);

        public static string protocol = ConfigurationManager.AppSettings["protocol"];
        public static string url = ConfigurationManager.AppSettings["url"];
        public static string port = ConfigurationManager.AppSettings["port"];
        public static string ali_oss_endpoint = ConfigurationManager.AppSettings["ali_oss_endpoint"];
        public static string ali_oss_bucket = ConfigurationManager.AppSettings["ali_oss_bucket"];
        public static string ali_AccessKey_ID = ConfigurationManager.AppSettings["ali_AccessKey_ID"];
        public static string ali_AccessKey_Secret = ConfigurationManager.AppSettings["ali_AccessKey_Secret"];

        private static string api_base()
        {
            return protocol + url + ":" + port + "/api/renrivik/V1/";
        }

        /// <summary>
        /// POSTs body as JSON to the action and reads the JSON answer; default(T) when the server
        /// can't be reached or answers an error.
        /// </summary>
        private static T Call<T>(string action, object body)
        {
            try
            {
                RestClient client = new RestClient(api_base()) { Timeout = 15000 };
                RestRequest request = new RestRequest(action, Method.POST);
                request.AddParameter("application/json", JsonConvert.SerializeObject(body), ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                if (!response.IsSuccessful)
                {
                    LogHelper.WriteLine(DateTime.Now + " " + action + " 失败:" + (int)response.StatusCode + " " + response.ErrorMessage);
                    return default(T);
                }
                return JsonConvert.DeserializeObject<T>(response.Content);
            }
            catch (Exception e)
            {
                LogHelper.WriteLine(DateTime.Now + " " + action + " 异常:" + e);
                return default(T);
            }
        }

        /// <summary>The logged-in user: phone and AES password.</summary>
        private static Dictionary<string, object> user()
        {
            return new Dictionary<string, object>
            {
                { "cell_no", DotNet_Context_Env.cell_No },
                { "password", DotNet_Context_Env.Password },
                { "uuid", DotNet_Context_Env.uuid }
            };
        }

        /// <summary>The logged-in user with a picture count and the target languages.</summary>
        private static Dictionary<string, object> user(int count, string targets)
        {
            Dictionary<string, object> body = user();
            body["count"] = count;
            body["targets"] = targets;
            return body;
        }

        /// <summary>0 to go ahead, n to wait n × 100 ms and ask again, -1 when unreachable.</summary>
        public static int httpRequest_queue_up()
        {
            int? wait = Call<int?>("queue_up", new { uuid = DotNet_Context_Env.uuid });
            return wait ?? -1;
        }

        /// <summary>
        /// Asks whether the balance covers the round's files × count target languages (one file when
        /// no round has run); id 1 when it does, obj is the balance text.
        /// </summary>
        public static Json_Respond_UnifyData httpRequest_user_Permission_query4(int count, string targets)
        {
            int files = file_names == null ? 1 : file_names.Length;
            return Call<Json_Respond_UnifyData>("user_Permission_query", user(files * count, targets));
        }

        /// <summary>Reports count translated pictures; obj is what is left.</summary>
        public static Json_Respond_UnifyData httpRequest_user_purse_count_value_updata(int count, string targets)
        {
            return Call<Json_Respond_UnifyData>("user_purse_count_value_updata", user(count, targets));
        }

        /// <summary>id 0 and the balance text in obj.</summary>
        public static Json_Respond_UnifyData httpRequest_Inquiry_balance()
        {
            return Call<Json_Respond_UnifyData>("Inquiry_balance", user());
        }

        /// <summary>id 1 and "...UUID=&lt;server uuid&gt;" in obj when the login is accepted.</summary>
        public static Json_Respond_UnifyData httpRequest_UserLogin(string cell_no, string aes_password)
        {
            return Call<Json_Respond_UnifyData>("UserLogin", new { cell_no = cell_no, password = aes_password, uuid = DotNet_Context_Env.uuid });
        }

        public static long httpRequest_Get_news_id()
        {
            return Call<long>("Get_news_id", new { });
        }

        public static News httpRequest_Get_news(long id)
        {
            return Call<News>("Get_news", new { id = id });
        }

        public static long httpRequest_Get_boardinfo_id()
        {
            return Call<long>("Get_boardinfo_id", new { });
        }

        /// <summary>The board text, line breaks written as the pairs \r and \n.</summary>
        public static string httpRequest_Get_boardinfo()
        {
            return Call<string>("Get_boardinfo", new { });
        }

        /// <summary>The logged-in user's new notices; each comes once.</summary>
        public static List<client_Notify> httpRequest_check_a_client_notify()
        {
            return Call<List<client_Notify>>("check_a_client_notify", user());
        }

        public static string httpRequest_Get_learning_url()
        {
            return Call<string>("Get_learning_url", new { });
        }

        public static updata_respond httpRequest_Get_Upgrade_request_check()
        {
            return Call<updata_respond>("Get_Upgrade_request_check", new { soft_version = DotNet_Context_Env.soft_version });
        }

        /// <summary>The donation plans in goodid order.</summary>
        public static List<good_info> httpRequest_Get_Trade_info()
        {
            return Call<List<good_info>>("Get_Trade_info", new { });
        }

        /// <summary>Keeps the round's folder on the server alive while single images are translated.</summary>
        public static void httpRequest_rest_timer()
        {
            Call<Json_Respond_UnifyData>("rest_timer", new { uuid = DotNet_Context_Env.uuid, folder = server_folder_name, timer_id = server_Timer_id });
        }

        /// <summary>The payment link for an order; in obj.</summary>
        public static Json_Respond_UnifyData httpRequest_Get_pay_link(string out_trade_No, int goodid, int price)
        {
            return Call<Json_Respond_UnifyData>("Get_pay_link", new { out_trade_No = out_trade_No, goodid = goodid, price = price });
        }

        /// <summary>id 1 once the order is paid.</summary>
        public static Json_Respond_UnifyData httpRequest_Get_pay_state(string out_trade_No)
        {
            return Call<Json_Respond_UnifyData>("Get_pay_state", new { out_trade_No = out_trade_No });
        }

        /// <summary>
        /// Puts the file on the program's own server, where show_image/&lt;round folder&gt;/&lt;name&gt; serves it.
        /// </summary>
        public static void upload_file(string path)
        {
            try
            {
                RestClient client = new RestClient(api_base()) { Timeout = 15000 };
                RestRequest request = new RestRequest("upload_image/" + server_folder_name + "/" + Path.GetFileName(path), Method.PUT);
                request.AddParameter("application/octet-stream", File.ReadAllBytes(path), ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                LogHelper.WriteLine(DateTime.Now + " upload_file " + path + ":" + (int)response.StatusCode);
            }
            catch (Exception e)
            {
                LogHelper.WriteLine(DateTime.Now + " upload_file 异常:" + e);
            }
        }

        /// <summary>The registration page.</summary>
        public static string get_user_reg_link()
        {
            return protocol + url + ":" + port + "/register.html";
        }

        /// <summary>The registration page with the referring user's uuid.</summary>
        public static string get_user_reg_link(string uuid)
        {
            return get_user_reg_link() + "?referrer=" + Uri.EscapeDataString(uuid ?? string.Empty);
        }
    }
}
