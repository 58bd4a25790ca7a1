/*
 * Drives the main window of a desktop tool that translates the text inside a folder of pictures.
 * It uploads the pictures to Aliyun OSS and asks the Aliyun image translation API for each ticked
 * language. It then downloads the results into sibling folders named after the picture folder plus
 * a language suffix. The start handler validates the folder, saves settings to the INI file and
 * hands off to a manager thread; large folders go through Translate_mange_Thread_entity_BIG, which
 * runs Translate_mange_Thread_entity once per slice and joins each before the next. A round queues
 * with the server, checks the balance, uploads every picture under a renrivik38_<index> key, runs
 * one batch thread per language, reports successes and deletes the uploads. State lives in static
 * fields of Auto_Translate and DotNet_Context_Env, and worker threads touch the form only through
 * Invoke.
 */
using Aliyun.Acs.alimt.Model.V20181012;
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Profile;
using Aliyun.OSS;
using Aliyun.OSS.Common;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Media;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;


namespace image_translate
{
    public partial class Main_form : Form
    {

        public Main_form()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the form opens centred on the screen whatever
            // position the designer left.
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void button_clear_Click(object sender, EventArgs e)
        {
            // Empties the log box only; no run state or setting is touched.
            this.textBox_LOG.Text = "";
        }

        /// <summary>
        /// Deletes the output folder of one language, the sibling of the picture folder named
        /// &lt;folder name&gt;&lt;postfix&gt;. For example, a picture folder C:\pics with postfix
        /// "_th" gives C:\pics_th. It reads DotNet_Context_Env.path_of_Translate_picture, which the
        /// start handler sets before calling it. A missing output folder is left alone and nothing
        /// happens.
        /// </summary>
        public void del_folders(string postfix)
        {
            // Empty and null both mean no run has set the path yet. The check comes first because
            // DirectoryInfo and Directory.GetParent below throw on null or empty paths.
            if (DotNet_Context_Env.path_of_Translate_picture == string.Empty || DotNet_Context_Env.path_of_Translate_picture == null )
            {
                return;
            }


            DirectoryInfo di = new DirectoryInfo(DotNet_Context_Env.path_of_Translate_picture);
            // GetParent gives the folder that holds the picture folder, and di.Name gives the
            // picture folder's own name; joining them with the postfix places the output folder
            // beside the pictures rather than inside them.
            string new_folder_name = System.IO.Path.Combine(Directory.GetParent(DotNet_Context_Env.path_of_Translate_picture).FullName, di.Name + postfix);

            if(Directory.Exists(new_folder_name)) {
                // Delect_Dir runs on the folder first, then Directory.Delete with recursive true
                // removes the folder and whatever is still in it.
                DotNet_Context_Env.Delect_Dir(new_folder_name);
                Directory.Delete(new_folder_name, true);
                Thread.Sleep(10);
            }
        }



        /// <summary>
        /// Makes sure the output folder of one language exists beside
        /// Auto_Translate.path_of_Translate_picture. When del_old is true and the folder exists, it
        /// is emptied by deleting and recreating it. It then records a display name and the folder
        /// path in DotNet_Context_Env.output_location for the end-of-run report. Any exception is
        /// caught and only logged, so one bad folder does not stop the manager thread that calls
        /// this.
        /// </summary>
        public void Rebuild_folders(string postfix, bool del_old)
        {

            try
            {
                DirectoryInfo di = new DirectoryInfo(Auto_Translate.path_of_Translate_picture);
                string new_folder_name = System.IO.Path.Combine(Directory.GetParent(Auto_Translate.path_of_Translate_picture).FullName, di.Name + postfix);
                // An existing folder with del_old false is kept as it is. Earlier results with
                // other names stay, and downloads with the same name replace the old files.
                if (Directory.Exists(new_folder_name))
                {
                    if (del_old)
                    {
                        DotNet_Context_Env.Delect_Dir(new_folder_name);
                        Directory.Delete(new_folder_name, true);
                        Directory.CreateDirectory(new_folder_name);
                        Thread.Sleep(10);
                    }

                }
                else
                {
                    Directory.CreateDirectory(new_folder_name);
                }
                // Maps the suffix back to a display name; a suffix with no match leaves lang
                // empty, and the report key is then just the label prefix.
                string lang = string.Empty;
                if (postfix == "_en")
                {
                    lang = "英文";
                }
                if (postfix == "_zh")
                {
                    lang = "中文";
                }
                if (postfix == "_zh-TW")
                {
                    lang = "繁体";
                }
                if (postfix == "_ja")
                {
                    lang = "日语";
                }
                if (postfix == "_th")
                {
                    lang = "泰文";
                }
                if (postfix == "_ko")
                {
                    lang = "韩文";
                }
                if (postfix == "_ms")
                {
                    lang = "马来文";
                }
                if (postfix == "_vi")
                {
                    lang = "越南文";
                }
                if (postfix == "_id")
                {
                    lang = "印尼文";
                }
                if (postfix == "_pt")
                {
                    lang = "葡萄牙文";
                }
                if (postfix == "_ru")
                {
                    lang = "俄语";
                }
                if (postfix == "_es")
                {
                    lang = "西班牙语";
                }
                // The key is the language label and the value the folder path. The managers clear
                // output_location before each round or slice, so each ticked language is added
                // once per round.
                DotNet_Context_Env.output_location.Add("翻译目标:" + lang, "输出到:" + new_folder_name);
            }
            catch (Exception e)
            {
                // Logs with a timestamp and a fixed marker; the caller goes on with the next
                // language either way.
                LogHelper.WriteLine(DateTime.Now.ToString("yyyy年MM月dd日HH时mm分ss.fff") + "61" + e.ToString());
            }

        }


        /// <summary>
        /// Runs one batch translation for one target language. It submits every picture URL of the
        /// round in one image-translate task, then polls the task until image data arrives, and
        /// downloads each translated picture into the language folder under its original name. The
        /// parameter carries the source and target codes, the comma-joined URL list from
        /// star_Translate_thread2 and the output folder. Pictures that fail are only reported. The
        /// only measure of success is Auto_Translate.succeed_count, which this thread raises once
        /// per downloaded picture.
        /// </summary>
        public void Picture_translation_Thread2(object Threaddata)
        {
            // Threaddata must be a Thread_Parameter; star_Translate_thread2 always passes one.
            Thread_Parameter aThread_Parameter = (Thread_Parameter)Threaddata;
            LogHelper.WriteLine(DateTime.Now.ToString() + "线程:" + Thread.CurrentThread.Name + "源语言:" + aThread_Parameter.source + "目标语言:" + aThread_Parameter.target + "文件名:");
            // The profile uses the cn-hangzhou region with the static credentials in
            // Auto_Translate; the same credentials sign the OSS requests elsewhere in this class.
            IClientProfile profile = DefaultProfile.GetProfile("cn-hangzhou", Auto_Translate.ali_AccessKey_ID, Auto_Translate.ali_AccessKey_Secret);
            DefaultAcsClient client = new DefaultAcsClient(profile);
            CreateImageTranslateTaskRequest request = new CreateImageTranslateTaskRequest();
            request.SourceLanguage = aThread_Parameter.source;
            request.TargetLanguage = aThread_Parameter.target;
            // UrlList takes the whole comma-separated list, so one task covers every picture of
            // the round for this language.
            request.UrlList = aThread_Parameter.file_name_needupload;
            LogHelper.WriteLine("request.UrlList =" +request.UrlList);
            CreateImageTranslateTaskResponse httpResponse = null;
            GetImageTranslateTaskResponse httpResponse2 = null;
            try
            {
                 httpResponse = client.GetAcsResponse(request);
                // Encoding.Default decodes the raw body only to write it to the log.
                LogHelper.WriteLine(Encoding.Default.GetString(httpResponse.HttpResponse.Content));
                // Any code other than 200 skips polling entirely, and the thread ends with nothing
                // counted for this language.
                if (httpResponse.Code == 200)
                {
                    LogHelper.WriteLine(DateTime.Now.ToString() + "服务器任务id返回成功,等待AI翻译..."+ httpResponse.Data.TaskId + "翻译,从" + aThread_Parameter.source + "到" + aThread_Parameter.target);
                    string TaskId = httpResponse.Data.TaskId;
                    // Counts polls for this task; it also drives the percentage shown in the log.
                    int try_count = 0;
                    // At most 20 polls, each after a random wait of 1 to 2.5 seconds. A task that
                    // is not done after about 20 to 50 seconds of waiting ends the loop with
                    // nothing downloaded and no separate message.
                    while (try_count < 20)
                    {
                        Thread.Sleep(new Random().Next(1000,2500));
                        LogHelper.WriteLine(DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss:fff毫秒") + "尝试第" + try_count.ToString() + "次,等待google翻译..."+ httpResponse.Data.TaskId + "翻译,从" + aThread_Parameter.source + "到" + aThread_Parameter.target);
                        GetImageTranslateTaskRequest request2 = new GetImageTranslateTaskRequest();
                        request2.TaskId = TaskId;
                        // An SDK exception here leaves the loop and reaches the outer handler,
                        // ending this language's thread.
                        httpResponse2 = client.GetAcsResponse(request2);
                        try_count++;
                        // A non-200 poll is not reported; the loop simply waits and asks again
                        // until the poll limit.
                        if (httpResponse2.Code == 200)
                        {
                            this.Invoke(new EventHandler(delegate {
                                textBox_LOG.AppendText(Environment.NewLine);
                                // The shown percentage is the poll count over 20.01. For example,
                                // try 10 gives 10*100/20.01 = 49.98, and try 20 gives 99.95, so
                                // the value stays below 100.
                                textBox_LOG.AppendText(DateTime.Now.ToString() + "ORC识别"+(try_count*100/20.01).ToString("0.00")+"%,从" + aThread_Parameter.source + "到" + aThread_Parameter.target);
                            }));

                            // Code 200 alone does not mean done. The task counts as finished only
                            // once ImageData is neither null nor the empty JSON array "[]"; until
                            // then the loop keeps polling.
                            if (httpResponse2.Data.ImageData != null && httpResponse2.Data.ImageData != "[]")
                            {
                                this.Invoke(new EventHandler(delegate {
                                    // The label shows the shared Auto_Translate.progress value as
                                    // it stands; this thread does not add to it.
                                    label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                                    textBox_LOG.AppendText(Environment.NewLine);
                                    textBox_LOG.AppendText(DateTime.Now.ToString() + "ORC识别成功,文字定位完成,尝试第" + try_count.ToString() + "翻译,从" + aThread_Parameter.source + "到" + aThread_Parameter.target + "翻译成功");
                                }));
                                // ImageData is a JSON array with one entry per picture, each
                                // carrying errorCode, the sourceUrl that was submitted and the url
                                // of the translated picture.
                                List<Respond_data_of_imgdata> TranslationTaskInfo = JsonConvert.DeserializeObject<List<Respond_data_of_imgdata>>(httpResponse2.Data.ImageData);
                                LogHelper.WriteLine("开始下载数据");
                                foreach (Respond_data_of_imgdata item in TranslationTaskInfo)
                                {
                                    LogHelper.WriteLine("errorCode=" + item.errorCode);
                                    LogHelper.WriteLine("源=" + item.sourceUrl);
                                    LogHelper.WriteLine("目标=" + item.url);
                                    // new Uri throws on a malformed sourceUrl; the outer handler
                                    // catches that and the remaining entries are skipped.
                                    Uri myUri = new Uri(item.sourceUrl);
                                    // The last path segment is URL-decoded, giving back the object
                                    // name exactly as the upload thread stored it.
                                    string server_file_name = HttpUtility.UrlDecode(myUri.Segments.Last());
                                    // The uploaded name is "renrivik38_<index><ext>", so the text
                                    // between the 11-character prefix and the first '.' is the
                                    // index into Auto_Translate.file_names. Example:
                                    // "renrivik38_12.png" gives start 0+11=11 and '.' at 13, so the
                                    // length is 13-0-11=2 and the result is "12". This must keep
                                    // the same naming as upload_file_oss_Thread and
                                    // star_Translate_thread2.
                                    string file_index = server_file_name.Substring(server_file_name.IndexOf("renrivik38_") + 11, server_file_name.IndexOf(".") - server_file_name.IndexOf("renrivik38_") - 11);
                                    // The parsed index picks the original path from
                                    // Auto_Translate.file_names, so the translated picture is
                                    // saved under the original file name in the language folder,
                                    // not under the renrivik38_ name.
                                    string file_save_name = Path.Combine(aThread_Parameter.folder_name, Path.GetFileName(Auto_Translate.file_names[Convert.ToInt32(file_index)]));
                                    // errorCode is compared as the string "200"; any other value
                                    // is shown as a failure together with the code and the
                                    // server-side name.
                                    if (item.errorCode == "200")
                                    {
                                        try
                                        {
                                            WebClient myWebClient = new WebClient();
                                            // DownloadFile writes to file_save_name and replaces a
                                            // file of that name. The language folder must already
                                            // exist; the manager creates it through
                                            // Rebuild_folders before starting these threads.
                                            myWebClient.DownloadFile(item.url, file_save_name);
                                            // Interlocked because one thread per language raises
                                            // the shared counter at the same time.
                                            Interlocked.Increment(ref Auto_Translate.succeed_count);
                                            this.Invoke(new EventHandler(delegate {
                                                label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                                                textBox_LOG.AppendText(Environment.NewLine);
                                                textBox_LOG.AppendText(DateTime.Now.ToString() + "文件"
                                                    + Path.GetFileName(Auto_Translate.file_names[Convert.ToInt32(file_index)])
                                                    + "翻译成功,从" + aThread_Parameter.source + "到" + aThread_Parameter.target);
                                            }));
                                            LogHelper.WriteLine(DateTime.Now.ToString() + "文件"
                                                    + Path.GetFileName(Auto_Translate.file_names[Convert.ToInt32(file_index)])
                                                    + "翻译成功,从" + aThread_Parameter.source + "到" + aThread_Parameter.target);
                                        }
                                        catch (Exception e)
                                        {
                                            // A failed download is only logged; succeed_count is
                                            // not raised, so the final report counts this picture
                                            // as untranslated.
                                            LogHelper.WriteLine("212" + e.ToString());
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Failures are shown in the log with a warning sound,
                                            // and the loop goes on to the next entry.
                                            this.Invoke(new EventHandler(delegate {
                                                textBox_LOG.AppendText(Environment.NewLine);
                                                textBox_LOG.AppendText(DateTime.Now.ToString() + "文件"
                                                    + Path.GetFileName(Auto_Translate.file_names[Convert.ToInt32(file_index)])
                                                    + "翻译失败,从" + aThread_Parameter.source + "到" + aThread_Parameter.target + ",错误码=" + item.errorCode + ",对应服务器名=" + server_file_name);
                                                SystemSounds.Exclamation.Play();
                                            }));

                                        }
                                        catch (Exception e)
                                        {
                                            LogHelper.WriteLine(DateTime.Now.ToString() + "232行" + e.ToString());
                                        }
                                    }
                                }
                                // Leaves the polling loop after one pass over the result list;
                                // every picture is either downloaded or reported, and none is
                                // asked for again.
                                break;
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {

                // Catches anything outside the per-picture handlers, such as an SDK error, a bad
                // URL or an index outside file_names, and ends this language's thread after
                // logging.
                LogHelper.WriteLine(DateTime.Now.ToString() + "244行" + ex.ToString());

            }

        }


        /// <summary>
        /// Translates one picture for one target language with the synchronous GetImageTranslate
        /// call, trying up to four times. The service fetches the picture from the app's own server
        /// under show_image/&lt;server folder&gt;/&lt;renrivik38 name&gt;, and the result is
        /// downloaded into the language folder under the original file name. Whether or not it
        /// succeeds, the picture's progress share is added at the end. star_Translate_thread starts
        /// it with a per-picture parameter.
        /// </summary>
        public void Picture_translation_Thread(object Threaddata)
        {
            Thread_Parameter aThread_Parameter = (Thread_Parameter)Threaddata;
            int try_count = 0;


             IClientProfile profile = DefaultProfile.GetProfile("cn-hangzhou", Auto_Translate.ali_AccessKey_ID, Auto_Translate.ali_AccessKey_Secret);
            // Base address of the app server API, built from protocol, host and port in
            // Auto_Translate.
            string url = Auto_Translate.protocol + Auto_Translate.url + ":" + Auto_Translate.port + "/api/renrivik/V1/" ;
            // The picture must already be on the server under this name; star_Translate_thread
            // passes renrivik38_<id><ext> as file_name_needupload.
            string full_url = url + "show_image/" + Auto_Translate.server_folder_name + "/" + Path.GetFileName(aThread_Parameter.file_name_needupload);

            // id indexes Auto_Translate.file_names, so the result keeps the original file name.
            string file_save_name = Path.Combine(aThread_Parameter.folder_name, Path.GetFileName(Auto_Translate.file_names[aThread_Parameter.id]));

            // Up to four attempts; a successful download breaks out, and every other outcome
            // counts as one attempt.
            while (try_count < 4)
            {
                Auto_Translate.httpRequest_rest_timer();
                DefaultAcsClient client = new DefaultAcsClient(profile);
                GetImageTranslateRequest request = new GetImageTranslateRequest();
                request.SourceLanguage = aThread_Parameter.source;
                request.TargetLanguage = aThread_Parameter.target;
                request.Url = full_url;

                GetImageTranslateResponse response = null;
                try
                {
                    // Semaphore_Translate limits how many of these threads call the service at
                    // once. The random 2 to 3.5 second wait happens while holding it, which spaces
                    // the calls out.
                    Auto_Translate.Semaphore_Translate.WaitOne();

                    Thread.Sleep(new Random().Next(2000, 3500));

                    response = client.GetAcsResponse(request);
                    // Released right after the call on the normal path; the two SDK exception
                    // handlers below release it themselves.
                    Auto_Translate.Semaphore_Translate.Release();
                    if (response.Code == 200)
                    {
                        try
                        {
                            WebClient myWebClient = new WebClient();

                            // If the download throws, the error is logged and the loop goes on,
                            // asking the service to translate the same picture again.
                            myWebClient.DownloadFile(response.Data.Url, file_save_name);
                            Interlocked.Increment(ref Auto_Translate.succeed_count);
                            this.Invoke(new EventHandler(delegate {
                                label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                                textBox_LOG.AppendText(Environment.NewLine);
                                textBox_LOG.AppendText(DateTime.Now.ToString() + "文件"
                                    + Path.GetFileName(Auto_Translate.file_names[aThread_Parameter.id])
                                    + "翻译成功,从" + aThread_Parameter.source + "到" + aThread_Parameter.target);
                            }));
                            // A successful download ends the retries at once.
                            break;
                        }
                        catch (Exception e)
                        {
                            LogHelper.WriteLine(DateTime.Now.ToString() + "316行" + e.ToString());
                        }

                    }
                    else
                    {
                        // A non-200 code is shown with the attempt number and the service message,
                        // and the loop tries again.
                        this.Invoke(new EventHandler(delegate {
                            textBox_LOG.AppendText(Environment.NewLine);
                            textBox_LOG.AppendText(DateTime.Now.ToString() + "文件"
                                + Path.GetFileName(Auto_Translate.file_names[aThread_Parameter.id])
                                + "翻译失败,从" + aThread_Parameter.source + "到" + aThread_Parameter.target
                                + "尝试第" + try_count.ToString() + "次翻译出错,code=" + response.Code.ToString() + ",信息:" + response.Message);

                        }));
                    }
                }
                catch (Aliyun.Acs.Core.Exceptions.ServerException ex)
                {
                    // ServerException means the service answered with an error; the attempt is
                    // shown in the log and counted.
                    Auto_Translate.Semaphore_Translate.Release();
                    LogHelper.WriteLine(DateTime.Now.ToString() + "334行" + ex);
                    this.Invoke(new EventHandler(delegate {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "文件"
                                + Path.GetFileName(Auto_Translate.file_names[aThread_Parameter.id])
                                + "翻译失败,从" + aThread_Parameter.source + "到" + aThread_Parameter.target
                                + "尝试第" + try_count.ToString() + "次翻译出错");

                    }));

                }
                catch (Aliyun.Acs.Core.Exceptions.ClientException ex)
                {
                    // ClientException covers errors raised on this side of the SDK call; they are
                    // handled like server errors.
                    Auto_Translate.Semaphore_Translate.Release();
                    LogHelper.WriteLine(DateTime.Now.ToString() + "345行" + ex);
                    this.Invoke(new EventHandler(delegate {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "文件"
                                + Path.GetFileName(Auto_Translate.file_names[aThread_Parameter.id])
                                + "翻译失败,从" + aThread_Parameter.source + "到" + aThread_Parameter.target
                                + "尝试第" + try_count.ToString() + "次翻译出错");

                    }));
                }
                try_count++;
                    }
            // The full share is added while progress is below 95, and a tenth of it afterwards, so
            // the bar slows near the end. For example, 10 pictures and 2 languages give a share of
            // 80.001/20 = 4.00005.
            if (Auto_Translate.progress < 95)
            {
                Auto_Translate.progress = Auto_Translate.progress + aThread_Parameter.progressDuty;
            }
            else
            {
                Auto_Translate.progress = Auto_Translate.progress + aThread_Parameter.progressDuty * 0.1;
            }
            return;
        }

        /// <summary>
        /// Prepares and starts one Picture_translation_Thread2 for one target language, covering
        /// every picture of the current round in one request. It builds a presigned OSS URL for
        /// each uploaded object, cuts it down with get_clear_url and joins the results with commas
        /// in file index order. The thread is added to Auto_Translate.alist_of_Thread so the
        /// manager can join it.
        /// </summary>
        public void star_Translate_thread2(int count_of_target_languages,string target)
        {
            Thread t = new Thread(Picture_translation_Thread2);  //初始化线程
            t.Name = "第2代批量翻译线程"+ target;
            t.IsBackground = true; //设置为后台线程
            Thread_Parameter aThread_Parameter = new Thread_Parameter();
            aThread_Parameter.id = 0;
            // The source code comes from the radio buttons: zh when Chinese is chosen, en
            // otherwise.
            if (radioButton_cn.Checked)
            {
                aThread_Parameter.source = "zh";
            }
            else
            {
                aThread_Parameter.source = "en";
            }
            aThread_Parameter.target = target;
            // Added before Start; the manager's join loop runs only after every language has been
            // started, so it waits for this thread too.
            Auto_Translate.alist_of_Thread.Add(t);
            // Progress share per picture-language pair. For example, 5 pictures and 3 languages
            // give 80.001/15 = 5.3334.
            aThread_Parameter.progressDuty = 80.001 / (Auto_Translate.file_names.Length * count_of_target_languages);
            DirectoryInfo di = new DirectoryInfo(Auto_Translate.path_of_Translate_picture);
            // Must name the same folder that Rebuild_folders created for this language: the
            // picture folder's sibling <name>_<target>.
            aThread_Parameter.folder_name = System.IO.Path.Combine(Directory.GetParent(Auto_Translate.path_of_Translate_picture).FullName, di.Name + "_" + target);

            Aliyun.OSS.Common.ClientConfiguration config = new Aliyun.OSS.Common.ClientConfiguration();
            // The presigning client uses https, like the cleanup client in
            // Translate_mange_Thread_entity.
            config.Protocol = Protocol.Https;

            OssClient ossClient = new OssClient(Auto_Translate.ali_oss_endpoint, Auto_Translate.ali_AccessKey_ID, Auto_Translate.ali_AccessKey_Secret, config);
            // The presigned URLs expire one hour from now.
            var expiration = DateTime.Now.AddHours(1);
            // Keys sit under this round's server_folder_name, the same prefix
            // upload_file_oss_Thread used.
            string folder_prefix = Auto_Translate.server_folder_name + "/";

            // 生成HTTP GET请求的签名URL，适用于生成网页中显示图片的URL。
            string full_url_string = string.Empty;
            // A single picture gives one URL with no comma. Otherwise every URL but the last is
            // followed by a comma; three pictures give url0,url1,url2.
            if (Auto_Translate.file_names.Length == 1)
            {
                string file_extension = Path.GetExtension(Auto_Translate.file_names[0]);               
                // get_clear_url removes the signing query, so what the service receives is the
                // plain object URL, switched to https.
                full_url_string += get_clear_url(ossClient.GeneratePresignedUri(Auto_Translate.ali_oss_bucket, folder_prefix + "renrivik38_" + 0 + file_extension, expiration, SignHttpMethod.Get).ToString());
            }
            else
            {
                for(int i = 0; i < Auto_Translate.file_names.Length; i++)
                {
                    string file_extension = Path.GetExtension(Auto_Translate.file_names[i]);
                    if (i == Auto_Translate.file_names.Length - 1)
                    {
                        full_url_string += get_clear_url(ossClient.GeneratePresignedUri(Auto_Translate.ali_oss_bucket, folder_prefix + "renrivik38_" + i + file_extension, expiration, SignHttpMethod.Get).ToString());
                    }
                    else
                    {
                        full_url_string = full_url_string + get_clear_url(ossClient.GeneratePresignedUri(Auto_Translate.ali_oss_bucket, folder_prefix + "renrivik38_" + i + file_extension, expiration, SignHttpMethod.Get).ToString()) + ",";
                    }
                }

            }

            // The whole list goes in file_name_needupload, which Picture_translation_Thread2
            // passes on as UrlList.
            aThread_Parameter.file_name_needupload = full_url_string;
            t.Start(aThread_Parameter);
        }

        public string get_clear_url(string url)
        {
            string[] words = url.Split('?');
            return words[0].Replace("http://", "https://");
        }

        /// <summary>
        /// Starts one Picture_translation_Thread for picture j and one target language; the thread
        /// name carries both. The name renrivik38_&lt;j&gt;&lt;ext&gt; is passed as
        /// file_name_needupload, matching the name the upload step gives picture j.
        /// </summary>
        public void star_Translate_thread(int j,int count_of_target_languages,string target)
        {
            Thread t = new Thread(Picture_translation_Thread);  //初始化线程
            t.Name = "第" + j.ToString() + "个图片" + target + "翻译线程";
            t.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
            Thread_Parameter aThread_Parameter = new Thread_Parameter();
            // id is the picture index; the thread uses it to look up the original name for saving.
            aThread_Parameter.id = j;
            if (radioButton_cn.Checked)
            {
                aThread_Parameter.source = "zh";
            }
            else
            {
                aThread_Parameter.source = "en";
            }
            string file_extension = Path.GetExtension(Auto_Translate.file_names[j]);
            aThread_Parameter.file_name_needupload = "renrivik38_" + aThread_Parameter.id.ToString() + file_extension;
            // Same per-pair progress share as in star_Translate_thread2.
            aThread_Parameter.progressDuty = 80.001 / (Auto_Translate.file_names.Length * count_of_target_languages);


            // Added before Start so the manager can join it with the others.
            Auto_Translate.alist_of_Thread.Add(t);

            aThread_Parameter.target = target;
            DirectoryInfo di = new DirectoryInfo(Auto_Translate.path_of_Translate_picture);
            // The language folder is the picture folder's sibling <name>_<target>, the same path
            // Rebuild_folders builds.
            aThread_Parameter.folder_name = System.IO.Path.Combine(Directory.GetParent(Auto_Translate.path_of_Translate_picture).FullName, di.Name + "_" + target);

            t.Start(aThread_Parameter);
        }

        /// <summary>
        /// Handles the start button. It refuses while a run is active, saves the settings, builds
        /// the target language list, validates the folder and its files, deletes old output folders
        /// if asked, then starts a manager thread. Folders with more than split_point_count files
        /// go to the batching manager. Smaller folders have their file list copied into
        /// Auto_Translate and go straight to Translate_mange_Thread_entity. The busy flags, not the
        /// button, guard against a second run.
        /// </summary>
        private void button_start_trans_ClickV2(object sender, EventArgs e)
        {
            // A run in progress, or a batch run between its batches, refuses a second start.
            if (DotNet_Context_Env.Is_busy || DotNet_Context_Env.big_thread_run)
            {
                this.textBox_LOG.AppendText(Environment.NewLine);
                this.textBox_LOG.AppendText(DateTime.Now.ToString() + "翻译引擎正在工作,请稍等..");
                return;
            }
            // The machine id set in Main_form_Load is copied here; the manager names each round's
            // server folder from it.
            Auto_Translate.cpuid = DotNet_Context_Env.uuid;
            LogHelper.WriteLog(DateTime.Now.ToString() + "翻译键按下");
            #region ui设置

            // The settings are written before the checks below. A rejected run still remembers them,
            // and the worker thread reads 翻译前删除老照片 back from this file.
            if (radioButton_cn.Checked)
            {
                // The source is saved as zh or en, the same codes Main_form_Load reads back.
                INIHelper.Write("翻译组件", "源语言", "zh");
            }
            else
            {
                INIHelper.Write("翻译组件", "源语言", "en");
            }
            if (checkBox_open_output.Checked)
            {
                INIHelper.Write("翻译组件", "打开翻译结果", "1");
            }
            else
            {
                INIHelper.Write("翻译组件", "打开翻译结果", "0");
            }
            if (checkBox_need_clear.Checked)
            {
                INIHelper.Write("翻译组件", "翻译前删除老照片", "1");
            }
            else
            {
                INIHelper.Write("翻译组件", "翻译前删除老照片", "0");
            }
            // The path is saved as typed, before it is checked.
            INIHelper.Write("翻译组件", "路径", textBox_path_of_picture.Text);
            // to_trans_lang_str is a comma-terminated list such as "th,ko,", and
            // count_of_target_languages counts its entries. Languages tied to one source are added
            // only when that source is selected; pt, ru and es are added for either source.
            string to_trans_lang_str = string.Empty;
            int count_of_target_languages = 0;
            if (checkBox_thl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "th,";
                count_of_target_languages++;
            }
            if (checkBox_ko.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "ko,";
                count_of_target_languages++;
            }

            // Simplified Chinese is a target only when the source is English.
            if (checkBox_zh.Checked && radioButton_en.Checked)
            {
                to_trans_lang_str += "zh,";
                count_of_target_languages++;
            }

            if (checkBox_jpl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "ja,";
                count_of_target_languages++;
            }

            if (checkBox_myl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "ms,";
                count_of_target_languages++;
            }

            if (checkBox_vnl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "vi,";
                count_of_target_languages++;
            }

            if (checkBox_zh_TW.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "zh-TW,";
                count_of_target_languages++;
            }

            if (checkBox_idl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "id,";
                count_of_target_languages++;
            }

            if (checkBox_enl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "en,";
                count_of_target_languages++;
            }
            // Portuguese, like Russian and Spanish below, has no source condition.
            if (checkBox_porl.Checked)
            {
                to_trans_lang_str += "pt,";
                count_of_target_languages++;
            }
            if (checkBox_ru.Checked)
            {
                to_trans_lang_str += "ru,";
                count_of_target_languages++;
            }
            if (checkBox_es.Checked)
            {
                to_trans_lang_str += "es,";
                count_of_target_languages++;
            }

            // Saved even when the checks below reject the run; Main_form_Load ticks the boxes back
            // from this list.
            INIHelper.Write("翻译组件", "目标语言", to_trans_lang_str);
            LogHelper.WriteLog(DateTime.Now.ToString() + "目标语言" + to_trans_lang_str);

            // No applicable target means nothing to do, so the run stops before any folder is
            // read.
            if (count_of_target_languages == 0)
            {
                this.textBox_LOG.AppendText(Environment.NewLine);
                this.textBox_LOG.AppendText(DateTime.Now.ToString() + "  请勾选要翻译的目标语言");
                return;
            }
            // An empty box stops the run here; the button text and state are set back to the idle
            // values.
            string picture_path = textBox_path_of_picture.Text;
            if (picture_path == string.Empty)
            {
                this.textBox_LOG.AppendText(Environment.NewLine);
                this.textBox_LOG.AppendText(DateTime.Now.ToString() + ",574 图片文件夹不存在");
                this.button_start_trans.Text = "开始翻译";
                this.button_start_trans.Enabled = true;
                return;
            }
            // Set before the checks so that del_folders, which reads this field, uses the same
            // path later in this handler.
            DotNet_Context_Env.path_of_Translate_picture = picture_path;
            if (Directory.Exists(textBox_path_of_picture.Text))
            {
                // GetFiles lists only the files directly in the folder; subfolders are not
                // searched.
                DotNet_Context_Env.ALL_PIC_file_names = Directory.GetFiles(textBox_path_of_picture.Text);
                if (DotNet_Context_Env.ALL_PIC_file_names.Length == 0)
                {
                    this.textBox_LOG.AppendText(Environment.NewLine);
                    this.textBox_LOG.AppendText(DateTime.Now.ToString() + "  文件夹:" + textBox_path_of_picture.Text + "下没有图片呀~请检查路径~");
                    SystemSounds.Exclamation.Play();
                    return;
                }
                // Hard limit of 500 files per run; more stops the run with a warning sound.
                if (DotNet_Context_Env.ALL_PIC_file_names.Length > 500)
                {
                    this.textBox_LOG.AppendText(Environment.NewLine);
                    this.textBox_LOG.AppendText(DateTime.Now.ToString() + ",最多一次性翻译500张图片,11种语言,共5千张");
                    SystemSounds.Exclamation.Play();
                    return;
                }

                // Above three slices' worth of files the user must confirm. If split_point_count
                // is 20, for example, 61 files or more bring up the question, and Cancel ends the
                // handler.
                if (DotNet_Context_Env.ALL_PIC_file_names.Length> DotNet_Context_Env.split_point_count * 3)
                {
                    DialogResult dr1 = MessageBox.Show("亲,您当前需要翻译" + DotNet_Context_Env.ALL_PIC_file_names.Length + "张图片,图片多于" + (DotNet_Context_Env.split_point_count * 3).ToString() + "张可能需要耗时几分钟,确定吗?" + Environment.NewLine + " 我们推荐一次翻译小于" + DotNet_Context_Env.split_point_count + "张这样翻译速度比较快", "温馨提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dr1 == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                int i = 0;
                int not_recorgnied_count = 0;
                bool check_pass = true;
                // Checks every file before deciding, so all problems are logged in one pass
                // instead of stopping at the first.
                for (i = 0; i < DotNet_Context_Env.ALL_PIC_file_names.Length; i++)
                {
                    FileInfo p = new FileInfo(DotNet_Context_Env.ALL_PIC_file_names[i]);

                    // Files larger than 1 MiB (1,048,576 bytes) are rejected.
                    if (p.Length > 1024*1024)
                    {
                        this.textBox_LOG.AppendText(Environment.NewLine);
                        this.textBox_LOG.AppendText(DateTime.Now.ToString() + "文件:" + p.Name + "体积大于1M了,请缩小");
                        LogHelper.WriteLog(DateTime.Now.ToString() + "文件:" + p.Name + "体积大于1M了,请缩小");
                        check_pass = false;
                    }
                    // Lower-casing first makes the test case-insensitive.
                    string file_name_extension = p.Extension.ToLower();
                    // Reset for each file. A file passes if its extension contains any of jpg,
                    // png, gif or jpeg. For ".PNG", ToLower gives ".png", which fails three tests
                    // and passes one, so the count is 3 and the file is accepted.
                    not_recorgnied_count = 0;
                    if (!file_name_extension.Contains("jpg"))
                    {
                        not_recorgnied_count++;
                    }
                    if (!file_name_extension.Contains("png"))
                    {
                        not_recorgnied_count++;
                    }
                    if (!file_name_extension.Contains("gif"))
                    {
                        not_recorgnied_count++;
                    }
                    if (!file_name_extension.Contains("jpeg"))
                    {
                        not_recorgnied_count++;
                    }

                    // 4 means none of the accepted extensions matched.
                    if (not_recorgnied_count == 4)
                    {
                        this.textBox_LOG.AppendText(Environment.NewLine);
                        this.textBox_LOG.AppendText(DateTime.Now.ToString() + "文件:" + p.Name + "不是压缩的图像文件,请转化到其扩展名 jpg或 png,jpeg,gif类型的文件或手动删除");
                        LogHelper.WriteLog(DateTime.Now.ToString() + "文件:" + p.Name + "不是压缩的图像文件,请转化到其扩展名 jpg或 png,jpeg,gif类型的文件或手动删除");
                        check_pass = false;
                    }
                }

                // A single rejected file aborts the whole run; nothing has been deleted or started
                // yet.
                if (check_pass == false)
                {
                    this.button_start_trans.Text = "开始翻译";
                    this.button_start_trans.Enabled = true;
                    return;
                }

            }
            else
            {
                // A path that is not an existing folder stops the run.
                this.textBox_LOG.AppendText(Environment.NewLine);
                this.textBox_LOG.AppendText(DateTime.Now.ToString() + "图片文件夹" + textBox_path_of_picture.Text + "不存在");
                return;
            }

            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(DateTime.Now.ToString() + "翻译引擎参数保存完成");
            LogHelper.WriteLog(DateTime.Now.ToString() + "翻译引擎参数保存完成");
            // Deletes the existing output folder of each ticked language, but only when the clear
            // box is ticked. The source conditions match the ones used for the list, so only
            // folders of languages that will run are removed. This happens on the UI thread before
            // any worker starts.
            if (checkBox_thl.Checked && checkBox_need_clear.Checked && radioButton_cn.Checked)
            {
                del_folders("_th");
            }
            if (checkBox_ko.Checked && checkBox_need_clear.Checked && radioButton_cn.Checked)
            {
                del_folders("_ko");
            }
            if (checkBox_myl.Checked && checkBox_need_clear.Checked && radioButton_cn.Checked)
            {
                del_folders("_ms");
            }
            if (checkBox_vnl.Checked && checkBox_need_clear.Checked && radioButton_cn.Checked)
            {
                del_folders("_vi");
            }
            if (checkBox_zh_TW.Checked && checkBox_need_clear.Checked && radioButton_cn.Checked)
            {
                del_folders("_zh-TW");
            }

            if (checkBox_jpl.Checked && checkBox_need_clear.Checked && radioButton_cn.Checked)
            {
                del_folders("_ja");
            }
            if (checkBox_idl.Checked && checkBox_need_clear.Checked && radioButton_cn.Checked)
            {
                del_folders("_id");
            }
            if (checkBox_enl.Checked && checkBox_need_clear.Checked && radioButton_cn.Checked)
            {
                del_folders("_en");
            }
            if (checkBox_zh.Checked && checkBox_need_clear.Checked && radioButton_cn.Checked == false)
            {
                del_folders("_zh");
            }
            if (checkBox_porl.Checked && checkBox_need_clear.Checked)
            {
                del_folders("_pt");
            }
            if (checkBox_es.Checked && checkBox_need_clear.Checked)
            {
                del_folders("_es");
            }
            if (checkBox_ru.Checked && checkBox_need_clear.Checked)
            {
                del_folders("_ru");
            }

            // Set here, before the manager thread runs, so a second click at once is refused.
            DotNet_Context_Env.Is_busy = true;
            // Large folders go to the batching manager, which slices ALL_PIC_file_names itself.
            // big_thread_run is set here as well, so the first check of this handler refuses
            // another click before that thread starts.
            if (DotNet_Context_Env.ALL_PIC_file_names.Length > DotNet_Context_Env.split_point_count)
            {
                DotNet_Context_Env.big_thread_run = true;
                // The batching manager thread is a background thread, so it ends when the
                // application closes.
                Thread BigTranslate_mange_Thread = new Thread(Translate_mange_Thread_entity_BIG);  //初始化线程
                BigTranslate_mange_Thread.Name = "翻译管理线程";
                BigTranslate_mange_Thread.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
                Thread_Parameter aThread_Parameter = new Thread_Parameter();
                // Only the language count and list go to the manager; each round reads the
                // checkboxes again to decide which languages to run.
                aThread_Parameter.count_of_target = count_of_target_languages;
                aThread_Parameter.target_str = to_trans_lang_str;
                BigTranslate_mange_Thread.Start(aThread_Parameter);//启动分线程 做下载处理工作
            }
            else
            {
                // Small run: the whole file list is copied into Auto_Translate.file_names, which
                // the manager, upload and translation threads all index. Output locations from an
                // earlier run are cleared.
                DotNet_Context_Env.big_thread_run = false;
                Auto_Translate.path_of_Translate_picture = DotNet_Context_Env.path_of_Translate_picture;
                Auto_Translate.file_names = new string[DotNet_Context_Env.ALL_PIC_file_names.Length];
                DotNet_Context_Env.ALL_PIC_file_names.CopyTo(Auto_Translate.file_names, 0);
                DotNet_Context_Env.output_location.Clear();
                Thread Translate_mange_Thread = new Thread(Translate_mange_Thread_entity);  //初始化线程
                Translate_mange_Thread.Name = "翻译管理线程";
                Translate_mange_Thread.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
                Thread_Parameter aThread_Parameter = new Thread_Parameter();
                aThread_Parameter.count_of_target = count_of_target_languages;
                aThread_Parameter.target_str = to_trans_lang_str;
                Translate_mange_Thread.Start(aThread_Parameter);//启动分线程 做下载处理工作
            }
            // The button is set back at once; the run goes on in the background thread.
            button_start_trans.Text = "开始翻译";
            button_start_trans.Enabled = true;
            #endregion
        }

        /// <summary>
        /// Start handler that guards on the button text instead of the busy flags and limits a run
        /// to 20 files. It saves the source, path and targets, checks the files with the same size
        /// and extension rules, and starts Translate_mange_Thread_entity without deleting old
        /// folders or batching. The designer wires button_start_trans to
        /// button_start_trans_ClickV2.
        /// </summary>
        private void button_start_trans_Click(object sender, EventArgs e)
        {


            // The text reads "翻译中.." only while this handler runs; it is set back before the
            // handler returns.
            if (button_start_trans.Text != "开始翻译")
            {
                this.textBox_LOG.AppendText(Environment.NewLine);
                this.textBox_LOG.AppendText(DateTime.Now.ToString() + "翻译引擎正在工作,请稍等..");
                return;
            }
            button_start_trans.Text = "翻译中..";
            button_start_trans.Enabled = false;
            // Old output locations are dropped before this run's folders are recorded.
            DotNet_Context_Env.output_location.Clear();
            Auto_Translate.cpuid = DotNet_Context_Env.uuid;
            LogHelper.WriteLog(DateTime.Now.ToString() + "翻译键按下");

            #region ui设置

            // Sets the shared path directly, since this handler has no batching step.
            Auto_Translate.path_of_Translate_picture = textBox_path_of_picture.Text;
            if (Auto_Translate.path_of_Translate_picture == string.Empty)
            {
                button_start_trans.Text = "开始翻译";
                button_start_trans.Enabled = true;
                return;
            }
            if (radioButton_cn.Checked)
            {
                INIHelper.Write("翻译组件", "源语言", "zh");
            }
            else
            {
                INIHelper.Write("翻译组件", "源语言", "en");
            }
            INIHelper.Write("翻译组件", "路径", textBox_path_of_picture.Text);
            string to_trans_lang_str = string.Empty;
            int count_of_target_languages = 0;
            if (checkBox_thl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "th,";
                count_of_target_languages++;
            }
            if (checkBox_ko.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "ko,";
                count_of_target_languages++;
            }

            if (checkBox_zh.Checked && radioButton_en.Checked)
            {
                to_trans_lang_str += "zh,";
                count_of_target_languages++;
            }

            if (checkBox_jpl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "ja,";
                count_of_target_languages++;
            }

            if (checkBox_myl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "ms,";
                count_of_target_languages++;
            }

            if (checkBox_vnl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "vi,";
                count_of_target_languages++;
            }

            if (checkBox_zh_TW.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "zh-TW,";
                count_of_target_languages++;
            }

            if (checkBox_idl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "id,";
                count_of_target_languages++;
            }

            if (checkBox_enl.Checked && radioButton_cn.Checked)
            {
                to_trans_lang_str += "en,";
                count_of_target_languages++;
            }
            if (checkBox_porl.Checked)
            {
                to_trans_lang_str += "pt,";
                count_of_target_languages++;
            }
            if (checkBox_ru.Checked)
            {
                to_trans_lang_str += "ru,";
                count_of_target_languages++;
            }
            if (checkBox_es.Checked)
            {
                to_trans_lang_str += "es,";
                count_of_target_languages++;
            }

            INIHelper.Write("翻译组件", "目标语言", to_trans_lang_str);
            LogHelper.WriteLog(DateTime.Now.ToString() + "目标语言" + to_trans_lang_str);
            if (Directory.Exists(textBox_path_of_picture.Text))
            {
                // Unlike ClickV2, the list goes straight into Auto_Translate.file_names.
                Auto_Translate.file_names = Directory.GetFiles(textBox_path_of_picture.Text);
                // At most 20 files per run in this handler.
                if (Auto_Translate.file_names.Length > 20)
                {
                    this.textBox_LOG.AppendText(Environment.NewLine);
                    this.textBox_LOG.AppendText(DateTime.Now.ToString() + "图片文件夹" + textBox_path_of_picture.Text + "里面图片太多,一次最多翻译20张 请移除部分文件 下次翻译");
                    LogHelper.WriteLog(DateTime.Now.ToString() + "图片文件夹" + textBox_path_of_picture.Text + "里面图片太多,一次最多翻译20张 请移除部分文件 下次翻译");
                    this.button_start_trans.Text = "开始翻译";
                    this.button_start_trans.Enabled = true;
                    return;
                }
                int i = 0;
                int not_recorgnied_count = 0;
                bool check_pass = true;
                for (i = 0; i < Auto_Translate.file_names.Length; i++)
                {
                    FileInfo p = new FileInfo(Auto_Translate.file_names[i]);

                    // Same 1 MiB limit as ClickV2, written as a plain number.
                    if (p.Length > 1048576)
                    {
                        this.textBox_LOG.AppendText(Environment.NewLine);
                        this.textBox_LOG.AppendText(DateTime.Now.ToString() + "文件:" + p.Name + "体积大于1M了,请缩小");
                        LogHelper.WriteLog(DateTime.Now.ToString() + "文件:" + p.Name + "体积大于1M了,请缩小");
                        check_pass = false;
                    }
                    string file_name_extension = p.Extension.ToLower();
                    not_recorgnied_count = 0;
                    if (!file_name_extension.Contains("jpg"))
                    {
                        not_recorgnied_count++;
                    }
                    if (!file_name_extension.Contains("png"))
                    {
                        not_recorgnied_count++;
                    }
                    if (!file_name_extension.Contains("gif"))
                    {
                        not_recorgnied_count++;
                    }
                    if (!file_name_extension.Contains("jpeg"))
                    {
                        not_recorgnied_count++;
                    }
                   
                    // 4 means none of jpg, png, gif or jpeg occurs in the extension.
                    if (not_recorgnied_count == 4)
                    {
                        this.textBox_LOG.AppendText(Environment.NewLine);
                        this.textBox_LOG.AppendText(DateTime.Now.ToString() + "文件:" + p.Name + "不是压缩的图像文件,请转化到其扩展名 jpg或 png,jpeg,gif类型的文件或手动删除");
                        LogHelper.WriteLog(DateTime.Now.ToString() + "文件:" + p.Name + "不是压缩的图像文件,请转化到其扩展名 jpg或 png,jpeg,gif类型的文件或手动删除");
                        check_pass = false;
                    }
                }

                if (check_pass == false)
                {
                    this.button_start_trans.Text = "开始翻译";
                    this.button_start_trans.Enabled = true;
                    return;
                }

            }
            else
            {
                this.textBox_LOG.AppendText(Environment.NewLine);
                this.textBox_LOG.AppendText(DateTime.Now.ToString() + "图片文件夹" + textBox_path_of_picture.Text + "不存在");
                return;
            }

            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(DateTime.Now.ToString() + "翻译引擎参数保存完成");
            LogHelper.WriteLog(DateTime.Now.ToString() + "翻译引擎参数保存完成");

            // Starts the manager for the whole folder in one round.
            Thread Translate_mange_Thread = new Thread(Translate_mange_Thread_entity);  //初始化线程
            Translate_mange_Thread.Name = "翻译管理线程";
            Translate_mange_Thread.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
            Thread_Parameter aThread_Parameter = new Thread_Parameter();
            aThread_Parameter.count_of_target = count_of_target_languages;
            aThread_Parameter.target_str = to_trans_lang_str;
            Translate_mange_Thread.Start(aThread_Parameter);//启动分线程 做下载处理工作
            button_start_trans.Text = "开始翻译";
            button_start_trans.Enabled = true;
            #endregion
        }

        /// <summary>
        /// Runs once when the form loads. It sets up the shared context, finishes an upgrade when
        /// start-up arguments are present, greets the user, and loads or creates the INI settings.
        /// It then builds a machine id from the first processor and starts three background threads
        /// for goods info, notifications and news. Last it restores the translate tab, the news and
        /// board ids and the stored account. With no stored account it switches to the login tab.
        /// </summary>
        private void Main_form_Load(object sender, EventArgs e)
        {

            // DotNet_Context_Env.init runs before anything below reads the context fields.
            DotNet_Context_Env.init();


            // Start-up arguments are read as the previous process id and a folder path to delete.
            if (DotNet_Context_Env.start_up_args != null)
            {
                if (DotNet_Context_Env.start_up_args.Length>0)
                {
                    LogHelper.WriteLine(System.DateTime.Now.ToString() + "程序有启动参数:");
                    LogHelper.WriteLine("参数:个数=" + DotNet_Context_Env.start_up_args.Length);
                    int arg_index = 0;
                    foreach (string aArg in DotNet_Context_Env.start_up_args)
                    {
                        LogHelper.WriteLine("参数:" + arg_index.ToString() + "=" + aArg);
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "存在启动参数" + arg_index.ToString() + "=" + aArg);
                        arg_index++;
                    }
                    // Expects at least two arguments, the first one numeric.
                    int last_process_pid = Convert.ToInt32(DotNet_Context_Env.start_up_args[0]);
                    string old_folder_path = DotNet_Context_Env.start_up_args[1];
                    Process proc = null;
                    try
                    {
                        proc = Process.GetProcessById(last_process_pid); //进程不存在时抛出异常，proc为null；进程仍在运行时，proc为该进程。
                    }
                    catch (Exception e1)
                    {
                        proc = null;
                        LogHelper.WriteLine(e1.ToString());
                    }
                    if (proc != null)
                    {
                        // A process is killed only when its name contains image_translate, so a
                        // reused process id that now belongs to another program is left alone.
                        if (proc.ProcessName.Contains("image_translate"))
                        {
                            proc.Kill();
                            textBox_LOG.AppendText(Environment.NewLine);
                            textBox_LOG.AppendText(DateTime.Now.ToString() + "老进程销毁完成");
                        }
                        
                    }

                    // The desktop shortcut points at image_translate.exe in this instance's
                    // start-up folder.
                    string smallProgram_path = Path.Combine(Application.StartupPath, "image_translate.exe"); //包括文件名称的绝对路径
                    DotNet_Context_Env.CreateShortcutOnDesktop("AI翻译", smallProgram_path, null,null); //创建快捷方式
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now + "新程序版本:"+ DotNet_Context_Env.Get_soft_version_str(DotNet_Context_Env.soft_version));
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now + "桌面快捷方式建立完成,亲,以后到桌面上启动程序就可以了哦");
                    // The message box blocks loading until the user closes it.
                    MessageBox.Show("请到桌面双击紫色 译字 图标 启动程序~!", "程序升级成功", MessageBoxButtons.OK);
                    LogHelper.WriteLine(DateTime.Now +"软件升级完成");
                    Thread.Sleep(300);
                    try
                    {
                        // Failing to delete the old folder is shown and logged, and loading goes
                        // on.
                        DotNet_Context_Env.Delect_Dir(old_folder_path);
                    }
                    catch (Exception e1)
                    {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "725行" + e1.ToString());
                        LogHelper.WriteLine(DateTime.Now.ToString() + "725行" + e1.ToString());
                    }
                }
            }
            // The version label comes from the context version, replacing the designer text.
            label_version.Text = DotNet_Context_Env.Get_soft_version_str(DotNet_Context_Env.soft_version);
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(DateTime.Now.ToString() + "欢迎使用AI图片翻译助手" + DotNet_Context_Env.Get_soft_version_str(DotNet_Context_Env.soft_version) + ",有免费使用方法哦~");
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(DateTime.Now.ToString() + "技巧1,左上角有新手教学,软件最大可一次翻译500张~");
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(DateTime.Now.ToString() + "技巧2,每次翻译" + "(>4张) " + "必赠送1~2张,一次性翻译越多赠送越多");
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(DateTime.Now.ToString() + "技巧3,小伙伴,注册,翻译,或充值,都会返回令人开心的消息^_^ ");
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(DateTime.Now.ToString() + "示例:您推广的 小伙伴:***83210,充值了,奖励您30张");
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(DateTime.Now.ToString() + "示例:您推广的 小伙伴:***53520,翻译了10张,奖励您2张");
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(DateTime.Now.ToString() + "示例:您推广的 小伙伴:***67510,注册了,奖励您5张");
            LogHelper.WriteLine(DateTime.Now + "软件启动" + DotNet_Context_Env.Get_soft_version_str(DotNet_Context_Env.soft_version));
            //UI设置
            int first_element = INIHelper.Initializer();//配置文件存在读取，不存在建立新的，返回0以表示已经存在,在返回之前就读取了《上次翻译参数》等参数

            // Takes ProcessorId from the first Win32_Processor instance only; the loop breaks
            // after one. The id becomes DotNet_Context_Env.uuid as "LJ_" plus that value. The
            // start handler copies it to Auto_Translate.cpuid, and it starts every round's server
            // folder name.
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            String strCpuID = null;
            foreach (ManagementObject mo in moc)
            {
                strCpuID = mo.Properties["ProcessorId"].Value.ToString();
                mo.Dispose();
                break;
            }
            DotNet_Context_Env.uuid = "LJ_" + strCpuID;
            // The three threads run alongside the rest of this method; each makes its form changes
            // through Invoke.
            Thread get_goodsinfo_Threads = new Thread(get_goodsinfo_Thread);  //初始化线程
            get_goodsinfo_Threads.Name = "商品信息获取线程";
            get_goodsinfo_Threads.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
            get_goodsinfo_Threads.Start();
            Thread get_client_notify_Threads = new Thread(get_client_notify_Thread);  //初始化线程
            get_client_notify_Threads.Name = "服务器信息获取线程";
            get_client_notify_Threads.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
            get_client_notify_Threads.Start();

            Thread get_News_Threads = new Thread(get_News_Thread);  //初始化线程
            get_News_Threads.Name = "新闻获取线程";
            get_News_Threads.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
            get_News_Threads.Start();

            LogHelper.WriteLog("Main_form_Load");
            #region ui设置
            string default_value = "1";
            // first_element 1 means the INI file was just created, so defaults are written. They
            // are Chinese source, the current directory as picture path, clearing before
            // translation on, and placeholder account values that the reads below treat as no
            // account. The default target list "enl,thl" contains "en" and "th", so English and
            // Thai start ticked.
            if (first_element == 1)
            {
                INIHelper.Write("翻译组件", "源语言", "zh");
                INIHelper.Write("翻译组件", "目标语言", "enl,thl");
                INIHelper.Write("翻译组件", "路径", Environment.CurrentDirectory);
                INIHelper.Write("翻译组件", "打开翻译结果", "0");
                INIHelper.Write("翻译组件", "翻译前删除老照片", "1");
                //客户数据初始
                INIHelper.Write("用户信息", "手机号", "00000000000");
                INIHelper.Write("用户信息", "AES密码的MD5", "0");
                INIHelper.Write("用户信息", "UUID", "0");
                INIHelper.Write("新闻", "新闻id", "0");
                INIHelper.Write("公示板", "公示板id", "0");
                INIHelper.Write("公示板", "内容", DotNet_Context_Env.bord_info);

            }
            default_value = "0";
            // Each setting is read with its own default for a missing key.
            if (INIHelper.Read("翻译组件", "打开翻译结果", default_value) == "1")
            {
                checkBox_open_output.Checked = true;
            }
            else
            {
                checkBox_open_output.Checked = false;
            }
            default_value = "1";
            if (INIHelper.Read("翻译组件", "翻译前删除老照片", default_value) == "1")
            {
                checkBox_need_clear.Checked = true;
            }
            else
            {
                checkBox_need_clear.Checked = false;
            }
            default_value = "zh";
            string source_lang = INIHelper.Read("翻译组件", "源语言", default_value);
            // Any stored value other than zh selects English, which also runs that radio button's
            // handler.
            if (source_lang == "zh")
            {
                this.radioButton_cn.Checked = true;
            }
            else
            {
                this.radioButton_en.Checked = true;
            }
            default_value = "en,th";
            // Boxes are ticked by substring search in the saved list. Nothing here clears a box,
            // so the designer's unticked state is the starting point.
            string to_lang = INIHelper.Read("翻译组件", "目标语言", default_value);
            if (to_lang.Contains("en"))
            {
                this.checkBox_enl.Checked = true;

            }
            // "zh-TW" is traditional Chinese alone; it does not tick simplified Chinese.
            if (to_lang.Replace("zh-TW", "").Contains("zh"))
            {
                this.checkBox_zh.Checked = true;

            }
            if (to_lang.Contains("ja"))
            {
                this.checkBox_jpl.Checked = true;

            }
            if (to_lang.Contains("vi"))
            {
                this.checkBox_vnl.Checked = true;

            }
            if (to_lang.Contains("zh-TW"))
            {
                this.checkBox_zh_TW.Checked = true;

            }
            if (to_lang.Contains("th"))
            {
                this.checkBox_thl.Checked = true;

            }
            if (to_lang.Contains("ko"))
            {
                this.checkBox_ko.Checked = true;

            }
            if (to_lang.Contains("id"))
            {
                this.checkBox_idl.Checked = true;

            }
            if (to_lang.Contains("ms"))
            {
                this.checkBox_myl.Checked = true;

            }
            if (to_lang.Contains("pt"))
            {
                this.checkBox_porl.Checked = true;

            }
            if (to_lang.Contains("ru"))
            {
                this.checkBox_ru.Checked = true;

            }
            if (to_lang.Contains("es"))
            {
                this.checkBox_es.Checked = true;

            }
            default_value = Environment.CurrentDirectory;
            // The saved path is shown; it is not checked until a run starts.
            string transalte_picture_path = INIHelper.Read("翻译组件", "路径", default_value);
            textBox_path_of_picture.Text = transalte_picture_path;


            default_value = "0";
            string last_News_id = INIHelper.Read("新闻", "新闻id", default_value);
            // Convert.ToInt64 expects the stored news id to be numeric.
            DotNet_Context_Env.last_News_id = Convert.ToInt64(last_News_id);

            default_value = "0";
            string last_bord_info_id = INIHelper.Read("公示板", "公示板id", default_value);
            DotNet_Context_Env.last_bord_info_id = Convert.ToInt64(last_bord_info_id);
            // Stored board text is used only after a nonzero board id has been saved. The INI
            // holds line breaks as literal \r and \n, which are turned back into real ones here.
            if (DotNet_Context_Env.last_bord_info_id!= 0)
            {
                default_value = "0";
                string stored_bord_info = INIHelper.Read("公示板", "内容", default_value);
                stored_bord_info = stored_bord_info.Replace("\\r", "\r");
                stored_bord_info = stored_bord_info.Replace("\\n", "\n");
                DotNet_Context_Env.bord_info = stored_bord_info;
            }





            //客户数据读取与比对

            default_value = "00000000000";
            // The placeholder 00000000000 means no account is stored.
            string cell_No_tem = INIHelper.Read("用户信息", "手机号", default_value);
            //客户数据存在直接赋值
            if (cell_No_tem != "00000000000")
            {


                // A stored account counts as logged in without asking the server. The saved phone
                // number, encrypted password and UUID go into the context, the login fields are
                // locked, and the promotion QR code is drawn from the UUID's registration link.
                DotNet_Context_Env.cell_No = cell_No_tem;
                this.textBox_cell_no.Text = DotNet_Context_Env.cell_No.Trim();
                // The password box only shows a mask; the stored encrypted form goes to
                // DotNet_Context_Env.Password.
                this.textBox_password.Text = "******";

                default_value = "0";
                string Password_tem = INIHelper.Read("用户信息", "AES密码的MD5", default_value);
                // The placeholder "0" means no password was saved, and the context keeps its
                // value.
                if (Password_tem != "0")
                {
                    DotNet_Context_Env.Password = Password_tem;
                }
                default_value = "0";
                string uuid_tem = INIHelper.Read("用户信息", "UUID", default_value);
                if (uuid_tem != "0")
                {
                    DotNet_Context_Env.server_UUID = uuid_tem;
                }
                button_login.Enabled = false;

                this.textBox_cell_no.Enabled = false;
                this.textBox_password.Enabled = false;
                this.button_changeuser.Enabled = true;
                Bitmap qRCode;
                // The QR code holds the registration link built from server_UUID.
                string linkStr = Auto_Translate.get_user_reg_link(DotNet_Context_Env.server_UUID);
                QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
                qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE; //二维码的编码模式
                qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                // Scale 3 here, while login_Thread uses 4 for the same link.
                qrCodeEncoder.QRCodeScale = 3;//设置像素大小
                qrCodeEncoder.QRCodeVersion = 0;//自动识别
                qRCode = qrCodeEncoder.Encode(linkStr, Encoding.UTF8);

                this.pictureBox_spreadQRcode.Image = qRCode;

            }
            else
            {
                // Index 2 is the login tab, the third page added to tabControl_main.
                tabControl_main.SelectedIndex = 2;
                this.button_login.Enabled = true;
                this.textBox_cell_no.Text = "";
                this.textBox_cell_no.Enabled = true;
                this.textBox_password.Enabled = true;
                this.button_changeuser.Enabled = false;
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now.ToString() + "请先登陆账户,没有账户请注册");
                this.Text = "AI图片翻译助手(未注册)";
            }
            #endregion
            // Shows the board text, the stored one when loaded above or else the context default.
            label_board_info.Text = DotNet_Context_Env.bord_info;

        }

        /// <summary>
        /// Splits ALL_PIC_file_names into slices of split_point_count and runs
        /// Translate_mange_Thread_entity on each in turn. Each slice is joined before the next
        /// starts, so only one slice uses the shared Auto_Translate fields at a time. While
        /// big_thread_run is true the per-slice runs skip their own report and add their successes
        /// to total_succeed_count, and this method prints one report for the folder. Example: 45
        /// files with a slice size of 20 give quotient 2 and remainder 5, so the slices are 0–19,
        /// 20–39 and 40–44.
        /// </summary>
        public void Translate_mange_Thread_entity_BIG(object arg)//翻译控制线程 传入语言
        {
            DotNet_Context_Env.big_thread_run = true;
            DotNet_Context_Env.total_succeed_count = 0;
            Thread_Parameter aThread_Parameter = (Thread_Parameter)arg;
            // i first holds the file count and is then reused as the slice index.
            int i = DotNet_Context_Env.ALL_PIC_file_names.Length;
            int quotient = i / DotNet_Context_Env.split_point_count;//商
            int remainder = i - quotient * DotNet_Context_Env.split_point_count;//余数

            for (i = 0; i < quotient; i++)
            {
                // Invoke waits for the delegate to run, so the captured i is this slice's. For
                // example, i = 1 with slice size 20 shows pictures 20 to 40.
                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "进行第" + (i * DotNet_Context_Env.split_point_count).ToString() + "张到" + ((i + 1) * DotNet_Context_Env.split_point_count).ToString() + "张的翻译");
                }));
                // Per-slice state is reset before the slice runs: success counter, output
                // locations and the shared file list. Because output_location is cleared for every
                // slice, the final report lists the last slice's folders, which are the same
                // language folders each time.
                Auto_Translate.succeed_count = 0;
                DotNet_Context_Env.output_location.Clear();
                Auto_Translate.path_of_Translate_picture = DotNet_Context_Env.path_of_Translate_picture;
                // A new array of exactly one slice, filled by the copy below.
                Auto_Translate.file_names = new string[DotNet_Context_Env.split_point_count];
                // Each batch copies its slice into a new array starting at index 0. The upload
                // index, and so the renrivik38_ index, restarts at 0 for every batch. Keys do not
                // collide because each batch gets its own server folder name.
                Array.Copy(DotNet_Context_Env.ALL_PIC_file_names, i * DotNet_Context_Env.split_point_count, Auto_Translate.file_names, 0, DotNet_Context_Env.split_point_count);
                Thread Translate_mange_Thread = new Thread(Translate_mange_Thread_entity);  //初始化线程
                Translate_mange_Thread.Name = "翻译管理" + DotNet_Context_Env.split_point_count.ToString() + "章分线程" + i.ToString();
                Translate_mange_Thread.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
                Thread_Parameter bThread_Parameter = new Thread_Parameter();
                bThread_Parameter.count_of_target = aThread_Parameter.count_of_target;
                bThread_Parameter.target_str = aThread_Parameter.target_str;
                LogHelper.WriteLine("1214启动分线程:" + Translate_mange_Thread.Name);
                Translate_mange_Thread.Start(bThread_Parameter);//启动分线程 做下载处理工作

                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "翻译管理20章分线程" + i.ToString() + "启动");
                }));
                // Blocks this manager until the slice's round, including upload, translation and
                // cleanup, has returned; a round that stops early returns here too.
                Translate_mange_Thread.Join();
                LogHelper.WriteLine("1225分线程:" + Translate_mange_Thread.Name + "执行完成");
            }
            // The leftover files, fewer than one slice, get their own round; a folder that divides
            // exactly skips this.
            if (remainder != 0)
            {
                Auto_Translate.succeed_count = 0;
                DotNet_Context_Env.output_location.Clear();
                Auto_Translate.path_of_Translate_picture = DotNet_Context_Env.path_of_Translate_picture;
                Auto_Translate.file_names = new string[remainder];
                Array.Copy(DotNet_Context_Env.ALL_PIC_file_names, quotient * DotNet_Context_Env.split_point_count, Auto_Translate.file_names, 0, remainder);
                Thread Translate_mange_Thread = new Thread(Translate_mange_Thread_entity);  //初始化线程
                Translate_mange_Thread.Name = "翻译管理20章分线程最后一个";
                Translate_mange_Thread.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
                Thread_Parameter bThread_Parameter = new Thread_Parameter();
                bThread_Parameter.count_of_target = aThread_Parameter.count_of_target;
                bThread_Parameter.target_str = aThread_Parameter.target_str;
                LogHelper.WriteLine("1241启动剩余处理分线程:" + Translate_mange_Thread.Name);
                Translate_mange_Thread.Start(bThread_Parameter);//启动分线程 做下载处理工作

                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "翻译管理20章分线程最后一个");
                }));
                Translate_mange_Thread.Join();
                LogHelper.WriteLine("1251剩余处理分线程:" + Translate_mange_Thread.Name + "执行完成");
            }
            // Cleared before the final report, so the start button accepts a new run after this
            // point.
            DotNet_Context_Env.big_thread_run = false;
            this.Invoke(new EventHandler(delegate {
                foreach (KeyValuePair<string, string> kvp in DotNet_Context_Env.output_location)
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + kvp.Key + kvp.Value);

                }
                textBox_LOG.AppendText(Environment.NewLine);
                // The expected total is files × languages across all slices, compared with the
                // summed successes; 45 files and 2 languages expect 90.
                textBox_LOG.AppendText(DateTime.Now.ToString() + "需要翻译图片总数=" + (DotNet_Context_Env.ALL_PIC_file_names.Length * aThread_Parameter.count_of_target).ToString() + ",成功=" + DotNet_Context_Env.total_succeed_count.ToString() + "张");
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now.ToString() + "请到相关的文件夹里获取翻译结果图片,否则下次翻译可能会被同名覆盖掉~!");
                textBox_LOG.AppendText(Environment.NewLine);


                if (DotNet_Context_Env.ALL_PIC_file_names.Length * aThread_Parameter.count_of_target == DotNet_Context_Env.total_succeed_count)
                { textBox_LOG.AppendText(DateTime.Now.ToString() + "亲,翻译任务完成了,所有图片翻译成功~!"); }
                else
                {
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "亲,翻译任务完成但是有" + (DotNet_Context_Env.ALL_PIC_file_names.Length * aThread_Parameter.count_of_target - DotNet_Context_Env.total_succeed_count).ToString() + "张图片没有翻译成功,请重试");
                    LogHelper.WriteLine(DateTime.Now.ToString() + "亲,翻译任务完成但是有" + (DotNet_Context_Env.ALL_PIC_file_names.Length * aThread_Parameter.count_of_target - DotNet_Context_Env.total_succeed_count).ToString() + "张图片没有翻译成功,请重试");
                }
                SystemSounds.Asterisk.Play();
                // Opens the parent of the picture folder, where the language folders sit beside
                // it.
                if (checkBox_open_output.Checked)
                {
                    DirectoryInfo di = Directory.GetParent(Auto_Translate.path_of_Translate_picture);
                    Process.Start("explorer.exe", di.FullName);
                }
            }));

        }


        /// <summary>
        /// Runs one translation round for the pictures now in Auto_Translate.file_names. In order,
        /// it waits for a server queue slot, checks the balance for files × languages and makes a
        /// new server folder name. Then it uploads every picture, prepares the output folders, runs
        /// one batch thread per language, reports successes and deletes the uploaded objects. Each
        /// step waits for the one before. Every early return clears Is_busy so a new run can start;
        /// the normal path clears it in the last Invoke.
        /// </summary>
        public void Translate_mange_Thread_entity(object arg)//翻译控制线程 传入语言
        {
            // Set at the start of every round; under batching each slice sets and clears it in
            // turn.
            DotNet_Context_Env.Is_busy = true;
            Thread_Parameter aThread_Parameter = (Thread_Parameter)arg;
            
            // queue_reply 0 means go ahead, -1 means the server could not be reached, and a
            // positive value is a wait in steps of 100 ms. For example, 15 waits 1.5 s before
            // asking again.
            int queue_reply = -1, i;
            // At most 10 queue requests; if the tenth still is not 0, the round gives up.
            int  queue_try_count = 10;
            while (queue_try_count>0 &&queue_reply!=0)
            {
                queue_try_count--;
                queue_reply = Auto_Translate.httpRequest_queue_up();
                if (queue_reply == -1)
                {
                    this.Invoke(new EventHandler(delegate {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + ",964服务器连接失败");
                        // Cleared inside the Invoke, which has run by the time the thread returns
                        // because Invoke waits for it.
                        DotNet_Context_Env.Is_busy = false;
                    }));
                    SystemSounds.Exclamation.Play();
                    return;
                }
                else if (queue_reply > 0)
                {
                    Thread.Sleep(queue_reply*100);
                    this.Invoke(new EventHandler(delegate {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + ",服务器排队中..." + "延长" + (queue_reply*100).ToString() + "毫秒");
                    }));
                }
                LogHelper.WriteLog(DateTime.Now.ToString()+ ",服务器排队中..." + "延长" + (queue_reply * 100).ToString() + "毫秒");

            }

            // Reached only when all ten replies were positive.
            if(queue_try_count <= 0 && queue_reply != 0)
            {
                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + ",服务器排队中..." + "出问题" + queue_reply.ToString() + "秒");
                }));
                DotNet_Context_Env.Is_busy = false;
                SystemSounds.Exclamation.Play();
                return;
            }


            // Reset before any translation thread of this round starts counting.
            Auto_Translate.succeed_count = 0;
            // The balance check covers count_of_target languages for the current file list. id 9
            // or 0 shows the server text and stops. Any id other than 1 means too few pictures are
            // left and switches to the donation tab. Only id 1 lets the round go on.
            Json_Respond_UnifyData responsedata = Auto_Translate.httpRequest_user_Permission_query4(aThread_Parameter.count_of_target, aThread_Parameter.target_str);
            if (responsedata == null)
            {   
                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + ",998服务器连接失败");
                }));
                DotNet_Context_Env.Is_busy = false;
                SystemSounds.Exclamation.Play();
                return;
            }
            else if(responsedata.id == 9|| responsedata.id == 0)
            {
                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + responsedata.obj);
                }));
                DotNet_Context_Env.Is_busy = false;
                SystemSounds.Exclamation.Play();
                return;
            }
            else if(responsedata.id != 1)
            {
                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + responsedata.obj+",您剩余的图片数不够" + (Auto_Translate.file_names.Length * aThread_Parameter.count_of_target).ToString() + "张,请充值,或减少文件夹中的图片数");
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "软件可以免费使用的有技巧,充值页面顶部写有方法,用您的专属推广链接推广给小伙伴用就可以了~");
                    this.Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + responsedata.obj;
                    // Index 1 is the donation tab.
                    tabControl_main.SelectedIndex = 1;
                }));
                DotNet_Context_Env.Is_busy = false;
                SystemSounds.Exclamation.Play();
                return;
            }
            else
            {
                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + responsedata.obj);
                    this.Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + responsedata.obj;
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "要翻译图片:" + Auto_Translate.file_names.Length.ToString() + "张,语言" + aThread_Parameter.count_of_target.ToString() + "种,分别是" + aThread_Parameter.target_str);
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "消耗翻译图片总数="+(Auto_Translate.file_names.Length * aThread_Parameter.count_of_target).ToString());
                }));
                LogHelper.WriteLine(DateTime.Now.ToString() + "要翻译图片:" + Auto_Translate.file_names.Length.ToString() + "张,语言" + aThread_Parameter.count_of_target.ToString() + "种,分别是" + aThread_Parameter.target_str);
                LogHelper.WriteLine(DateTime.Now.ToString() + "消耗翻译图片总数=" + (Auto_Translate.file_names.Length * aThread_Parameter.count_of_target).ToString());
            }

            // Each round gets a new server folder from the machine id and a timestamp, so uploads
            // of different rounds or slices do not share keys.
            Auto_Translate.server_Timer_id = 0;
            Auto_Translate.server_folder_name = Auto_Translate.cpuid + Convert.ToString(DotNet_Context_Env.GetTimeStamp());
            // Progress gets 1 point for the round; each upload adds its share below.
            Auto_Translate.progress += 1;
            
            // Cleared so the join loop below waits only for this round's upload threads.
            Auto_Translate.alist_of_Thread.Clear();
            for (i = 0; i < Auto_Translate.file_names.Length; i++)
            {
                Thread t_ali_oss = new Thread(upload_file_oss_Thread);  //初始化线程
                t_ali_oss.Name = "第" + i.ToString() + "个图片上传oss线程";
                t_ali_oss.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
                Thread_Parameter bThread_Parameter = new Thread_Parameter();
                bThread_Parameter.id = i;
                bThread_Parameter.file_name_needupload = Auto_Translate.file_names[i];
                // Each upload adds 19.001 divided by the picture count; 4 pictures add 4.75025
                // each.
                bThread_Parameter.progressDuty = 19.001 / Auto_Translate.file_names.Length;
                Auto_Translate.alist_of_Thread.Add(t_ali_oss);
                t_ali_oss.Start(bThread_Parameter);
            }
            // Joins in start order and refreshes the label after each one.
            foreach (Thread thr in Auto_Translate.alist_of_Thread)
            {
                thr.Join();
                this.Invoke(new EventHandler(delegate {
                    label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                }));
            }

            LogHelper.WriteLine(DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss:fff毫秒") + "所有图片上传完成");
            this.Invoke(new EventHandler(delegate {
                textBox_LOG.AppendText(Environment.NewLine);
                // The count is of upload threads started; upload errors are only logged by those
                // threads.
                textBox_LOG.AppendText(DateTime.Now.ToString() + "翻译图片上传成功,共上传了" + Auto_Translate.alist_of_Thread.Count.ToString() + "张");
            }));
            // target_count is counted again here from the checkboxes; it sets each language
            // thread's progress share.
            int target_count = 0;
            string target_langs= string.Empty;

            string default_value = "0";
            // The clear setting is read back from the INI, where the start handler wrote it.
            string del_old = INIHelper.Read("翻译组件", "翻译前删除老照片", default_value);
            if (checkBox_thl.Checked && radioButton_cn.Checked)
            {
                // Under batching, folders are never emptied here, so later slices keep earlier
                // slices' results. When the clear box was ticked, del_folders already removed old
                // results on the UI thread.
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_th", false);
                }
                else
                {
                    // Outside batching, the INI setting decides whether Rebuild_folders empties
                    // the folder again before this round.
                    if (del_old == "1")
                    {
                        Rebuild_folders("_th", true);
                    }
                    else
                    {
                        Rebuild_folders("_th", false);
                    }
                }

                target_langs += "th,";
                target_count++;
            }
            if (checkBox_ko.Checked && radioButton_cn.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_ko", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_ko", true);
                    }
                    else
                    {
                        Rebuild_folders("_ko", false);
                    }
                }

                target_langs += "ko,";
                target_count++;
            }
            if (checkBox_myl.Checked && radioButton_cn.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_ms", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_ms", true);
                    }
                    else
                    {
                        Rebuild_folders("_ms", false);
                    }
                }

                target_langs += "ms,";
                target_count++;
            }
            if (checkBox_vnl.Checked && radioButton_cn.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_vi", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_vi", true);
                    }
                    else
                    {
                        Rebuild_folders("_vi", false);
                    }
                }

                target_langs += "vi,";
                target_count++;
            }
            if (checkBox_zh_TW.Checked && radioButton_cn.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_zh-TW", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_zh-TW", true);
                    }
                    else
                    {
                        Rebuild_folders("_zh-TW", false);
                    }
                }

                target_langs += "zh-TW,";
                target_count++;
            }
            if (checkBox_jpl.Checked && radioButton_cn.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_ja", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_ja", true);
                    }
                    else
                    {
                        Rebuild_folders("_ja", false);
                    }
                }

                target_langs += "ja,";
                target_count++;
            }

            if (checkBox_idl.Checked && radioButton_cn.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_id", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_id", true);
                    }
                    else
                    {
                        Rebuild_folders("_id", false);
                    }
                }

                target_langs += "id,";
                target_count++;
            }
            if (checkBox_enl.Checked && radioButton_cn.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_en", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_en", true);
                    }
                    else
                    {
                        Rebuild_folders("_en", false);
                    }
                }

                target_langs += "en,";
                target_count++;
            }
            // Simplified Chinese applies only when the source is not Chinese, matching the start
            // handler.
            if (checkBox_zh.Checked && radioButton_cn.Checked == false)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_zh", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_zh", true);
                    }
                    else
                    {
                        Rebuild_folders("_zh", false);
                    }
                }

                target_langs += "zh,";
                target_count++;
            }
            if (checkBox_porl.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_pt", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_pt", true);
                    }
                    else
                    {
                        Rebuild_folders("_pt", false);
                    }
                }

                target_langs += "pt,";
                target_count++;
            }
            if (checkBox_es.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_es", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_es", true);
                    }
                    else
                    {
                        Rebuild_folders("_es", false);
                    }
                }

                target_langs += "es,";
                target_count++;
            }
            if (checkBox_ru.Checked)
            {
                if (DotNet_Context_Env.big_thread_run)
                {
                    Rebuild_folders("_ru", false);
                }
                else
                {
                    if (del_old == "1")
                    {
                        Rebuild_folders("_ru", true);
                    }
                    else
                    {
                        Rebuild_folders("_ru", false);
                    }
                }

                target_langs += "ru,";
                target_count++;
            }

            this.Invoke(new EventHandler(delegate {

                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now.ToString() + "翻译文件夹准备完成,翻译引擎启动,翻译" + target_langs + "等语言");
            }));
            LogHelper.WriteLine(DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss:fff毫秒") + "开始启动图片翻译线程");

            
            // Cleared again so the join loop below waits only for translation threads;
            // star_Translate_thread2 adds each one it starts.
            Auto_Translate.alist_of_Thread.Clear();

            this.Invoke(new EventHandler(delegate {

                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now.ToString() + "初始化显卡GPU,评估显存与乘加器,初始化算法库");
                textBox_LOG.AppendText(DateTime.Now.ToString() + "连接google,翻译AI神经网络");
            }));

            // The conditions match those of the folder step above, so every started language has
            // its folder ready.
            if (checkBox_thl.Checked&&radioButton_cn.Checked)
            {
                star_Translate_thread2(target_count,"th");
            }
            if (checkBox_ko.Checked && radioButton_cn.Checked)
            {
                star_Translate_thread2(target_count,"ko");
            }
            if (checkBox_myl.Checked && radioButton_cn.Checked)
            {
                star_Translate_thread2(target_count,"ms");

            }
            if (checkBox_vnl.Checked && radioButton_cn.Checked)
            {
                star_Translate_thread2(target_count, "vi");

            }
            if (checkBox_zh_TW.Checked && radioButton_cn.Checked)
            {
                star_Translate_thread2(target_count,"zh-TW");
            }

            if (checkBox_jpl.Checked && radioButton_cn.Checked)
            {
                star_Translate_thread2(target_count ,"ja");
            }

            if (checkBox_idl.Checked && radioButton_cn.Checked)
            {
                star_Translate_thread2(target_count,"id");
            }
            if (checkBox_enl.Checked && radioButton_cn.Checked)
            {
                star_Translate_thread2(target_count, "en");
            }
            if (checkBox_zh.Checked && radioButton_cn.Checked == false)
            {
                star_Translate_thread2(target_count,"zh");
            }

            if (checkBox_porl.Checked)
            {
                star_Translate_thread2(target_count, "pt");
            }
            if (checkBox_ru.Checked)
            {
                star_Translate_thread2(target_count, "ru");
            }
            if (checkBox_es.Checked)
            {
                star_Translate_thread2(target_count, "es");
            }

            // Waits for every language thread, so succeed_count is final when it is reported.
            foreach (Thread thr in Auto_Translate.alist_of_Thread)
            {
                thr.Join();
                this.Invoke(new EventHandler(delegate {
                    label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                }));
            }
            Json_Respond_UnifyData responsedata2 = null;
            int try_count_k = 0;
            // Up to 15 tries, one second apart after the first, to report the success count and
            // target list; null means the server could not be reached.
            while(responsedata2 == null && try_count_k < 15)
            {
                if(try_count_k > 0)
                {
                    this.Invoke(new EventHandler(delegate {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + ",2071 连接服务器尝试" + try_count_k.ToString() + "次");
                    }));
                    Thread.Sleep(1000);
                }
                // Sends this round's successes only; under batching each slice reports its own.
                responsedata2 = Auto_Translate.httpRequest_user_purse_count_value_updata(Auto_Translate.succeed_count, aThread_Parameter.target_str);
                try_count_k++;
            }
            
            if (responsedata2 == null)
            {
                this.Invoke(new EventHandler(delegate {
                                    textBox_LOG.AppendText(Environment.NewLine);
                                    textBox_LOG.AppendText(DateTime.Now.ToString() + ",1398服务器连接失败");
                                }));
            }
            else
            {
                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "剩余" + responsedata2.obj);
                    // The bonus message appears when four or more pictures succeeded in this
                    // round.
                    if (Auto_Translate.succeed_count >= 4)
                    {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "使用奖励,随机赠送了您1~2张");
                    }
                    this.Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + responsedata2.obj;
                }));
            }

            try
            {
                Aliyun.OSS.Common.ClientConfiguration config = new Aliyun.OSS.Common.ClientConfiguration();
                config.Protocol = Protocol.Https;
                OssClient ossClient = new OssClient(Auto_Translate.ali_oss_endpoint, Auto_Translate.ali_AccessKey_ID, Auto_Translate.ali_AccessKey_Secret, config);
                string folder_prefix = Auto_Translate.server_folder_name + "/";
                List<string> remote_objectNames = new List<string>();
                int index = 0;
                string key="";
                // Rebuilds the same keys the upload threads used,
                // "<folder>/renrivik38_<index><ext>", so every uploaded object is listed for
                // deletion.
                for (index = 0; index < Auto_Translate.file_names.Length; index++)
                {
                    string file_extension2 = Path.GetExtension(Auto_Translate.file_names[index]);
                    key = folder_prefix + "renrivik38_" + index.ToString() + file_extension2;
                    remote_objectNames.Add(key);
                }

                bool quiet = true;
                // Quiet mode asks OSS to list only the keys it failed to delete. A null Keys list
                // is taken as all deleted, and the folder prefix object is then deleted too.
                DeleteObjectsRequest request = new DeleteObjectsRequest(Auto_Translate.ali_oss_bucket, remote_objectNames, quiet);
                DeleteObjectsResult result = ossClient.DeleteObjects(request);
                if (result.Keys == null)
                {
                    LogHelper.WriteLine(DateTime.Now + "oss删除成功了");
                    ossClient.DeleteObject(Auto_Translate.ali_oss_bucket, folder_prefix);
                    LogHelper.WriteLine(DateTime.Now + "oss目录删除成功");
                }
                    
                else
                {
                    // Keys listed in quiet mode are the ones that failed; they are only logged.
                    foreach (var deletedObj in result.Keys)
                    {
                        LogHelper.WriteLine(DateTime.Now + "删除失败了: " + deletedObj.Key);
                    }
                }
            }
            catch (Exception e_ali)
            {
                // Cleanup errors are logged only; the round still finishes.
                LogHelper.WriteLine(DateTime.Now + "oss出现异常" + e_ali.ToString());
            }
            // Set to 100 at the end of every round, whatever failed.
            Auto_Translate.progress = 100;
            this.Invoke(new EventHandler(delegate {
                label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                textBox_LOG.AppendText(Environment.NewLine);
            }));



            // Only a standalone round prints its folder list and totals; under batching the
            // batching manager prints them once at the end.
            if (DotNet_Context_Env.big_thread_run==false)
            {
                foreach (KeyValuePair<string, string> kvp in DotNet_Context_Env.output_location)
                {
                    this.Invoke(new EventHandler(delegate {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + kvp.Key + kvp.Value);

                    }));
                }
            }


            this.Invoke(new EventHandler(delegate {
                if (DotNet_Context_Env.big_thread_run == false)
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "需要翻译图片总数=" + (Auto_Translate.file_names.Length * aThread_Parameter.count_of_target).ToString() + ",成功=" + Auto_Translate.succeed_count.ToString() + "张");
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "请到相关的文件夹里获取翻译结果图片,否则下次翻译可能会被同名覆盖掉~!");
                    textBox_LOG.AppendText(Environment.NewLine);


                    // Every picture-language pair counts; 3 files and 2 languages expect 6
                    // successes.
                    if (Auto_Translate.file_names.Length * aThread_Parameter.count_of_target == Auto_Translate.succeed_count)
                    { textBox_LOG.AppendText(DateTime.Now.ToString() + "亲,翻译任务完成了,所有图片翻译成功~!"); }
                    else
                    {
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "亲,翻译任务完成但是有" + (Auto_Translate.file_names.Length * aThread_Parameter.count_of_target - Auto_Translate.succeed_count).ToString() + "张图片没有翻译成功,请重试");
                        LogHelper.WriteLine(DateTime.Now.ToString() + "亲,翻译任务完成但是有" + (Auto_Translate.file_names.Length * aThread_Parameter.count_of_target - Auto_Translate.succeed_count).ToString() + "张图片没有翻译成功,请重试");
                    }
                    if (checkBox_open_output.Checked)
                    {
                        DirectoryInfo di = Directory.GetParent(Auto_Translate.path_of_Translate_picture);
                        Process.Start("explorer.exe", di.FullName);
                    }
                    SystemSounds.Asterisk.Play();
                }
                else
                {
                    // Under batching the slice's successes are added to the folder-wide total
                    // instead of being reported.
                    DotNet_Context_Env.total_succeed_count += Auto_Translate.succeed_count;
                }
                // Cleared on the UI thread after the report, which lets the next slice or a new
                // run start.
                DotNet_Context_Env.Is_busy = false;
            }));
        }

        /// <summary>
        /// Waits one second, then shows the upgrade dialog modally from this worker thread with the
        /// current version and the server's upgrade reply.
        /// </summary>
        public void updatamanage_Thread(object Threaddata)
        {
            updata_respond myupdata_respond = (updata_respond)Threaddata;
            Thread.Sleep(1000);
            updata_manage updata_Manage = new updata_manage(DotNet_Context_Env.soft_version, myupdata_respond) { StartPosition = FormStartPosition.CenterScreen };
            updata_Manage.ShowDialog();

        }
        /// <summary>
        /// Checks once for a news item and once for a board update. News whose id is nonzero and
        /// differs from the last seen id is fetched, and shown in a Propaganda_box while within
        /// valid_left_days of its publish date. The id is then saved so the same news does not come
        /// back. A changed board id saves the new board text and shows it on the donation tab.
        /// </summary>
        public void get_News_Thread(object Threaddata)
        {
            
            string new_bord_info;
            long ret = Auto_Translate.httpRequest_Get_news_id();
            // 0 means there is no news id; an unchanged id means it was already handled.
            if (ret != 0 && ret != DotNet_Context_Env.last_News_id)
            {
                News news = Auto_Translate.httpRequest_Get_news(ret);
                // A pubdate on day 1 with valid_left_days 3 keeps the news shown until the same
                // time on day 4.
                if (DateTime.Now <= news.pubdate.AddDays(news.valid_left_days))
                {
                    Propaganda_box propaganda_Box = new Propaganda_box(news.title, news.content, news.Display_time);
                    propaganda_Box.Show();
                    // The thread sleeps for Display_time seconds after showing the box.
                    Thread.Sleep(news.Display_time*1000);
                }
                // Saved even when the news had expired, so it is not fetched again.
                DotNet_Context_Env.last_News_id = ret;
                INIHelper.Write("新闻", "新闻id", Convert.ToString(DotNet_Context_Env.last_News_id));
            }

            ret = Auto_Translate.httpRequest_Get_boardinfo_id();
            if (ret != 0 && ret != DotNet_Context_Env.last_bord_info_id)
            {
                new_bord_info = Auto_Translate.httpRequest_Get_boardinfo();
                DotNet_Context_Env.last_bord_info_id = ret;
                INIHelper.Write("公示板", "公示板id", Convert.ToString(DotNet_Context_Env.last_bord_info_id));
                // Saved as received, with literal \r and \n; Main_form_Load turns them into line
                // breaks on the next start.
                INIHelper.Write("公示板", "内容", new_bord_info);

                // The escaped line breaks are replaced inside Invoke before the text goes to the
                // label and the context.
                this.Invoke(new EventHandler(delegate {
                    new_bord_info = new_bord_info.Replace("\\r", "\r");
                    new_bord_info = new_bord_info.Replace("\\n", "\n");
                    label_board_info.Text = new_bord_info;
                    DotNet_Context_Env.bord_info = new_bord_info;
                }));
            }

        }
        /// <summary>
        /// Polls the server for notifications until DotNet_Context_Env.need_to_die is set. It ticks
        /// every 200 ms and acts on every 40th tick, roughly every 8 seconds. While a translation
        /// is busy it moves the counter back by 15 to 24 ticks, so the next check comes 3 to 4.8
        /// seconds later. With no user logged in the call is skipped.
        /// </summary>
        public void get_client_notify_Thread(object Threaddata)
        {
            Random random = new Random();
            int i = 1;

            while (DotNet_Context_Env.need_to_die == false)
            {
                Thread.Sleep(200);
                i = i + 1;
                if (i % 40 == 0)
                {
                    if (DotNet_Context_Env.Is_busy)
                    {
                        // random.Next(15, 25) gives 15 to 24. From 40 that leaves 16 to 25, which
                        // is 15 to 24 ticks before the next multiple of 40.
                        i = i - random.Next(15, 25);
                        continue;
                    }
                    else
                    {
                        // After a check that is not deferred, the count restarts at 1, giving 39
                        // ticks, 7.8 seconds, to the next one.
                        i = 1;
                    }

                    // Without a phone number there is no account to ask about.
                    if (DotNet_Context_Env.cell_No == string.Empty)
                    {
                        continue;
                    }
                    // Each notification is appended with its time. After a non-null reply the
                    // title is refreshed with a balance query for one language, "en,".
                    List<client_Notify>client_Notify = Auto_Translate.httpRequest_check_a_client_notify();
                    if(client_Notify != null)
                    {

                        foreach (client_Notify item in client_Notify)
                        {
                            this.Invoke(new EventHandler(delegate {
                                textBox_LOG.AppendText(Environment.NewLine);
                                textBox_LOG.AppendText(item.time + " " + item.Content);

                            }));

                        }

                        Json_Respond_UnifyData responsedata = Auto_Translate.httpRequest_user_Permission_query4(1,"en,");
                        if (responsedata != null)
                        {
                            this.Invoke(new EventHandler(delegate {
                                this.Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + responsedata.obj;
                            }));
                        }
                    }

                }

            }
        }
        /// <summary>
        /// Runs once at start. For a stored account it puts the balance into the title. Then it
        /// fetches the tutorial link into linkLabel_how_to_use.Tag, checks for an upgrade, and
        /// relabels the seven recharge options from the server's goods list.
        /// </summary>
        public void get_goodsinfo_Thread(object Threaddata)
        {
            string default_value = "00000000000";
            string stored_cell_No= INIHelper.Read("用户信息", "手机号", default_value);
            if (stored_cell_No != "00000000000")
            {
                Json_Respond_UnifyData balane_respond = Auto_Translate.httpRequest_Inquiry_balance();
                // Only id 0 with a reply adds the balance to the title; otherwise the title shows
                // just the phone number.
                if (balane_respond != null && balane_respond.id == 0)
                {
                    this.Invoke(new EventHandler(delegate {
                        this.Text = "AI图片翻译助手(cell:" + DotNet_Context_Env.cell_No + ")_" + balane_respond.obj;
                    }));
                }
                else
                {
                    this.Invoke(new EventHandler(delegate {
                        this.Text = "AI图片翻译助手(cell:" + DotNet_Context_Env.cell_No + ")";
                    }));
                }
            }

            string learning_url = Auto_Translate.httpRequest_Get_learning_url();
            // A null link leaves the Tag empty, and the tutorial link then does nothing.
            if (learning_url != null)
            {
                this.Invoke(new EventHandler(delegate {
                    this.linkLabel_how_to_use.Tag = learning_url;
                }));
            }

            updata_respond my_updata_respond = Auto_Translate.httpRequest_Get_Upgrade_request_check();
            if (my_updata_respond != null)
            {
                // An upgrade starts when the target version is higher, or when the server marks it
                // Force and the version differs at all. For example, current 5 and target 4 start
                // it only if Force is set.
                if (Convert.ToInt32(my_updata_respond.Target_version) > Convert.ToInt32(DotNet_Context_Env.soft_version) || (my_updata_respond.manual_or_Force == "Force" && Convert.ToInt32(my_updata_respond.Target_version) != Convert.ToInt32(DotNet_Context_Env.soft_version)))
                {
                    Thread updatamanage_Threads = new Thread(updatamanage_Thread);  //启动下载线程
                    updatamanage_Threads.Name = "升级管理线程";
                    updatamanage_Threads.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
                    updatamanage_Threads.Start(my_updata_respond);
                }
            }
            List<good_info> alist_ofgood_info =  Auto_Translate.httpRequest_Get_Trade_info();
            // The list must have exactly seven entries, one per radio button in a fixed order. Any
            // other count keeps the designer labels and leaves alist_ofgood_info as it was.
            if (alist_ofgood_info != null && alist_ofgood_info.Count == 7)
            {
                DotNet_Context_Env.alist_ofgood_info = alist_ofgood_info;
                this.Invoke(new EventHandler(delegate {
                    // Each label reads <goodid>.<describe>(<price>元).
                    radioButton_30_count.Text = alist_ofgood_info[0].goodid.ToString() + "." + alist_ofgood_info[0].describe + "(" + alist_ofgood_info[0].price.ToString() + "元)";
                    radioButton_200_count.Text = alist_ofgood_info[1].goodid.ToString() + "." + alist_ofgood_info[1].describe + "(" + alist_ofgood_info[1].price.ToString() + "元)";
                    radioButton_350_count.Text = alist_ofgood_info[2].goodid.ToString() + "." + alist_ofgood_info[2].describe + "(" + alist_ofgood_info[2].price.ToString() + "元)";
                    radioButton_30days.Text = alist_ofgood_info[3].goodid.ToString() + "." + alist_ofgood_info[3].describe + "(" + alist_ofgood_info[3].price.ToString() + "元)";
                    radioButton_180days.Text = alist_ofgood_info[4].goodid.ToString() + "." + alist_ofgood_info[4].describe + "(" + alist_ofgood_info[4].price.ToString() + "元)";
                    radioButton_365days.Text = alist_ofgood_info[5].goodid.ToString() + "." + alist_ofgood_info[5].describe + "(" + alist_ofgood_info[5].price.ToString() + "元)";
                    radioButton_VIP.Text = alist_ofgood_info[6].goodid.ToString() + "." + alist_ofgood_info[6].describe + "(" + alist_ofgood_info[6].price.ToString() + "元)";

                }));
            }
        }
        /// <summary>
        /// Uploads one picture under a temporary sibling name "renrivik38_&lt;id&gt;&lt;ext&gt;" in
        /// the picture folder. It puts it into the round's server folder and then deletes the local
        /// copy.
        /// </summary>
        public void upload_file_oss_Thread(object Threaddata)
        {
           
         
                Thread.Sleep(new Random().Next(10, 200)); //错开上传时间
                Thread_Parameter aThread_Parameter = (Thread_Parameter)Threaddata;
                string file_extension = Path.GetExtension(aThread_Parameter.file_name_needupload);
                // The temporary copy goes into the picture folder itself; File.Copy with overwrite
                // true replaces a leftover copy of the same name.
                string rename_str = Directory.GetParent(aThread_Parameter.file_name_needupload) + "\\renrivik38_" + aThread_Parameter.id.ToString() + file_extension;
                File.Copy(aThread_Parameter.file_name_needupload, rename_str, true); //复制文件到驱动器   
                // Only the file name part, renrivik38_<id><ext>, is used in the object key.
                string remote_name = Path.GetFileName(rename_str);
                try
                {
                    // This client uses the SDK's default configuration, unlike the https clients
                    // used for presigning and cleanup.
                    OssClient ossClient = new OssClient(Auto_Translate.ali_oss_endpoint, Auto_Translate.ali_AccessKey_ID, Auto_Translate.ali_AccessKey_Secret);
                    string object_key = Auto_Translate.server_folder_name + "/" + remote_name;
                    // The object key is "<server folder>/renrivik38_<id><ext>". The translation URL
                    // list and the cleanup rebuild exactly this key.
                    ossClient.PutObject(Auto_Translate.ali_oss_bucket, object_key, rename_str);
                    LogHelper.WriteLine(DateTime.Now.ToString() + "oss上传成功" + aThread_Parameter.file_name_needupload + "更名为:"+ rename_str);
                }
                catch (Exception e_ali)
                {
                    // Upload errors are logged only; the temporary copy is still deleted and the
                    // progress share still added.
                    LogHelper.WriteLine("1598"+e_ali.ToString());
                }
            // Runs after the upload whether or not it worked.
            System.IO.File.Delete(rename_str); //删除文件
            Auto_Translate.progress = Auto_Translate.progress + aThread_Parameter.progressDuty;
        }

        /// <summary>
        /// Same renaming as upload_file_oss_Thread, but hands the copy to
        /// Auto_Translate.upload_file instead of OSS, then deletes it and adds the progress share.
        /// </summary>
        public void upload_file_Thread(object Threaddata)
        {

            Thread.Sleep(new Random().Next(10, 200)); //错开上传时间
            Thread_Parameter aThread_Parameter = (Thread_Parameter)Threaddata;
            string file_extension = Path.GetExtension(aThread_Parameter.file_name_needupload);
            // Uses the same renrivik38_<id><ext> name as the OSS upload.
            string rename_str = Directory.GetParent(aThread_Parameter.file_name_needupload) + "\\renrivik38_" + aThread_Parameter.id.ToString() + file_extension;
            File.Copy(aThread_Parameter.file_name_needupload, rename_str, true); //复制文件到驱动器   
            Auto_Translate.upload_file(rename_str);
            System.IO.File.Delete(rename_str); //删除文件
            Auto_Translate.progress = Auto_Translate.progress + aThread_Parameter.progressDuty;
        }

        private void button_open_pic_Click(object sender, EventArgs e)
        {

            DialogResult r;

            //选择路径
            FolderBrowserDialog fbd = new FolderBrowserDialog();

            fbd.Description = "请打要翻译的图片文件夹";

            //设置为选择计算机
            fbd.RootFolder = Environment.SpecialFolder.Desktop;


            // Only a non-empty path is preselected in the dialog.
            if (Auto_Translate.path_of_Translate_picture != string.Empty)
            {
                fbd.SelectedPath = Auto_Translate.path_of_Translate_picture;
            }

            //如果文件夹不存在，则创建
            fbd.ShowNewFolderButton = true;

            r = fbd.ShowDialog();

            //确定选择
            if (r == DialogResult.OK)
            {
                // A chosen folder goes to the text box, to Auto_Translate and to the INI file at
                // once.
                textBox_path_of_picture.Text = fbd.SelectedPath;
                Auto_Translate.path_of_Translate_picture = fbd.SelectedPath;
                INIHelper.Write("翻译组件", "路径", Auto_Translate.path_of_Translate_picture);

            }
            //取消选择
            else if (r == DialogResult.Cancel)
            {
            }
            else
            {
                MessageBox.Show("翻译文件夹无法打开");
            }

            // The dialog is disposed on every outcome.
            fbd.Dispose();
        }

        private void textBox_path_of_picture_DragDrop(object sender, DragEventArgs e)
        {
            //获取拖拽的文件名 
            String[] dragFileName = (String[])e.Data.GetData(DataFormats.FileDrop);

            // Only a drop of exactly one item is used; several items are ignored.
            if (dragFileName.Length == 1)
            {
                System.IO.FileInfo temp_FileInfo = new System.IO.FileInfo(dragFileName[0]);

                // A path with no extension is treated as a folder. A file, or a folder named like
                // "a.b", is ignored. The path is not saved here; the start handler saves whatever
                // the box holds.
                if (temp_FileInfo.Extension == string.Empty)
                {
                    textBox_path_of_picture.Text = dragFileName[0];
                }
            }
           
        }

        private void textBox_path_of_picture_DragEnter(object sender, DragEventArgs e)
        {
            // Allows a drop only for file-drop data, so DragDrop always gets a path list.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Needs a logged-in user and a loaded goods list. It maps the checked option to its
        /// good_id and looks up the description and price in alist_ofgood_info by id. The trade
        /// number joins the current time string, the phone number and the good id with underscores.
        /// The scan_to_pay dialog runs modally; when it reports success the balance is queried and
        /// shown.
        /// </summary>
        private void button_recharge_Click(object sender, EventArgs e)
        {
            if (DotNet_Context_Env.cell_No == string.Empty)
            {
                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "请先登陆");

                }));
                return;
            }
            // Null until get_goodsinfo_Thread has stored a seven-entry list.
            if (DotNet_Context_Env.alist_ofgood_info == null)
            {
                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "连接服务器失败,可能是服务器在维护,请关闭软件稍等片刻后重试~!");

                }));
                return;
            }
            int goodid = 0;
            string good_describe = string.Empty;
            int good_price = 0;
            // goodid stays 0 if no option is checked, and the lookup then finds nothing.
            if (radioButton_30_count.Checked)
            {
                goodid = (int)good_id.count_30;
            }
            if (radioButton_200_count.Checked)
            {
                goodid = (int)good_id.count_200;
            }
            if (radioButton_350_count.Checked)
            {
                goodid = (int)good_id.count_350;
            }
            if (radioButton_30days.Checked)
            {
                goodid = (int)good_id.days_30;
            }
            if (radioButton_180days.Checked)
            {
                goodid = (int)good_id.days_180;
            }
            if (radioButton_365days.Checked)
            {
                goodid = (int)good_id.days_365;
            }
            if (radioButton_VIP.Checked)
            {
                goodid = (int)good_id.days_9999;
            }
            if (DotNet_Context_Env.alist_ofgood_info != null)
            {
                foreach (good_info item in DotNet_Context_Env.alist_ofgood_info)
                {
                    // The first entry with the same id gives the description and price; without a
                    // match they stay empty and 0.
                    if (goodid == item.goodid)
                    {
                        good_describe = item.describe;
                        good_price = item.price;
                        break;
                    }
                }
            }
                
            
            // For example, time string T, phone P and good id 3 give T_P_3.
            string out_trade_No = DotNet_Context_Env.get_time_strnow()+ "_"+ DotNet_Context_Env.cell_No+ "_" + goodid.ToString();
            scan_to_pay sca_To_Pay = new scan_to_pay(good_describe, out_trade_No, good_price, 180,goodid);
            sca_To_Pay.ShowDialog();
            // The balance is queried only when the dialog reports payment.
            if (sca_To_Pay.pay_succeed == true)
            {
                Json_Respond_UnifyData balane_respond = Auto_Translate.httpRequest_Inquiry_balance();
                if (balane_respond != null && balane_respond.obj != null && balane_respond.id == 0)
                {
                    this.Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + balane_respond.obj;
                    this.textBox_LOG.AppendText(Environment.NewLine);
                    this.textBox_LOG.AppendText(DateTime.Now.ToString() + "恭喜你充值成功~!(用户:" + DotNet_Context_Env.cell_No + ")_" + balane_respond.obj);
                }

            }
            sca_To_Pay.Dispose();

        }

        private void linkLabel_new_user_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //改变已访问链接颜色
            this.linkLabel_new_user.LinkVisited = true;  //设置后link Label为紫色
            // Opens the link from Auto_Translate.get_user_reg_link() with the default handler.
            Process.Start(Auto_Translate.get_user_reg_link());
        }

        private void button_copy_link_Click(object sender, EventArgs e)
        {
            // The link is built from server_UUID, so each user copies a link of their own.
            Clipboard.SetDataObject(Auto_Translate.get_user_reg_link(DotNet_Context_Env.server_UUID));  //设置剪切板
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(DateTime.Now.ToString());
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("您的专属推广链接:");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Auto_Translate.get_user_reg_link(DotNet_Context_Env.server_UUID));
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("已经复制到剪切板,在浏览器中粘贴即可");
        }

        /// <summary>
        /// Checks the input on the UI thread and leaves the network login to login_Thread.
        /// </summary>
        private void button_login_Click(object sender, EventArgs e)
        {
            // The phone number must be 11 digits, start with 1 and have 3 to 9 as the second
            // digit.
            if (Regex.IsMatch(this.textBox_cell_no.Text.Trim(), @"^1[3456789]\d{9}$") == false)
            {

                this.textBox_LOG.AppendText(Environment.NewLine);
                this.textBox_LOG.AppendText(DateTime.Now.ToString() + "手机号不正确请检查~!");
                return;
            }
            // The password must be 1 to 6 characters after trimming.
            if (this.textBox_password.Text.Trim().Length > 6 || this.textBox_password.Text.Trim().Length == 0)
            {

                this.textBox_LOG.AppendText(Environment.NewLine);
                this.textBox_LOG.AppendText(DateTime.Now.ToString() + "密码不正确请检查~!");
                return;
            }

            Thread login_Threads = new Thread(login_Thread);  //启动登录线程
            login_Threads.Name = "登录线程";
            login_Threads.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
            Thread_Parameter aThread_Parameter = new Thread_Parameter();
            // Trimmed values are passed, the same ones that were checked.
            aThread_Parameter.cell_no = this.textBox_cell_no.Text.Trim();
            aThread_Parameter.password = this.textBox_password.Text.Trim();
            login_Threads.Start(aThread_Parameter);

        }

        /// <summary>
        /// Logs out locally: writes the placeholders back into the INI, clears the account fields
        /// in the context and unlocks the login fields.
        /// </summary>
        private void button_changeuser_Click(object sender, EventArgs e)
        {
            this.textBox_cell_no.Enabled = true;
            this.textBox_password.Enabled = true;
            this.button_login.Enabled = true;
            INIHelper.Write("用户信息", "手机号", "00000000000");
            INIHelper.Write("用户信息", "AES密码的MD5", "0");
            INIHelper.Write("用户信息", "UUID", "0");
            this.Text = "AI图片翻译助手";
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(DateTime.Now.ToString() + "你已经退出登陆~!请输入新账号");
            // The old number is put back in the box before the context is cleared, so logging in
            // again needs only the password.
            this.textBox_cell_no.Text = DotNet_Context_Env.cell_No;
            this.textBox_password.Text = "";
            DotNet_Context_Env.cell_No = string.Empty;
            DotNet_Context_Env.Password = string.Empty;
            DotNet_Context_Env.server_UUID = string.Empty;
            button_changeuser.Enabled = false;

        }




        /// <summary>
        /// Sends the phone number and the password, hashed by UserMd5 and then AES-encrypted. On id
        /// 1 the number, the encrypted value and the UUID are saved to the INI and the context, the
        /// QR code is built, and the balance is queried. Any other id shows the server text.
        /// </summary>
        public void login_Thread(object Threaddata)
        {
            Thread_Parameter aThread_Parameter = (Thread_Parameter)Threaddata;
            string encrypt_aes = AES.Encrypt(DotNet_Context_Env.UserMd5(aThread_Parameter.password), AES.AES_KEY);
            Json_Respond_UnifyData aJson_Respond = Auto_Translate.httpRequest_UserLogin(aThread_Parameter.cell_no, encrypt_aes);
            // null means no reply from the server.
            if (aJson_Respond == null)
            {

                this.Invoke(new EventHandler(delegate {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "无法与服务器通信,请检查网络");

                }));
                return;
            }
            else
            {
                if (aJson_Respond.id == 1)
                {
                    INIHelper.Write("用户信息", "手机号", aThread_Parameter.cell_no);
                    INIHelper.Write("用户信息", "AES密码的MD5", encrypt_aes);

                    // The UUID is everything after the first "UUID=" in obj; for "...UUID=abc123"
                    // it is "abc123". Without the marker IndexOf gives -1, the start becomes 4,
                    // and the text from index 4 on is taken.
                    int uuid_start_index = aJson_Respond.obj.IndexOf("UUID=") + 5;
                    string temp_uuid = aJson_Respond.obj.Substring(uuid_start_index);
                    INIHelper.Write("用户信息", "UUID", temp_uuid);


                    DotNet_Context_Env.cell_No = aThread_Parameter.cell_no;
                    DotNet_Context_Env.Password = encrypt_aes;
                    DotNet_Context_Env.server_UUID = temp_uuid;

                    string linkStr = Auto_Translate.get_user_reg_link(DotNet_Context_Env.server_UUID);

                    QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
                    qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE; //二维码的编码模式
                    qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                    qrCodeEncoder.QRCodeScale = 4;//设置像素大小
                    qrCodeEncoder.QRCodeVersion = 0;//自动识别
                    // The bitmap is made on this thread and handed to the picture box inside
                    // Invoke.
                    Bitmap qRCode = qrCodeEncoder.Encode(linkStr, Encoding.UTF8);

                    Json_Respond_UnifyData respond = Auto_Translate.httpRequest_Inquiry_balance();
                    // Only a non-null balance reply locks the login fields and shows the QR code;
                    // the saved account is already in place either way.
                    if(respond != null)
                    {
                        this.Invoke(new EventHandler(delegate {
                            this.pictureBox_spreadQRcode.Image = qRCode;
                            this.textBox_cell_no.Enabled = false;
                            this.textBox_password.Enabled = false;
                            this.button_login.Enabled = false;
                            button_changeuser.Enabled = true;
                            // id 0 carries the balance text for the title.
                            if (respond.id == 0)
                            {
                                this.Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + respond.obj;

                            }
                            else
                            {
                                this.Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")";
                            }

                            this.textBox_LOG.AppendText(Environment.NewLine);
                            this.textBox_LOG.AppendText(DateTime.Now.ToString() + "登录成功(用户:" + DotNet_Context_Env.cell_No + ")_" + respond.obj);

                        }));
                    }
                    else
                    {
                        this.Invoke(new EventHandler(delegate {
                            textBox_LOG.AppendText(Environment.NewLine);
                            textBox_LOG.AppendText(DateTime.Now.ToString() + "无法获取用户数据请联系客服!@");
                        }));
                    }
                }
                else
                {
                    this.Invoke(new EventHandler(delegate {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "返回错误id=" + aJson_Respond.id.ToString() + " " + aJson_Respond.obj);

                    }));
                }

            }
        }

        private void linkLabel_how_to_use_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Convert.ToString turns a null Tag into an empty string, which fails the URI test
            // below.
            string link = System.Convert.ToString(this.linkLabel_how_to_use.Tag);
            Uri link_uri;
            // Only an absolute http or https URL is opened; before get_goodsinfo_Thread sets the
            // Tag, clicks do nothing.
            if (link != null && Uri.TryCreate(link, UriKind.Absolute, out link_uri)
                && (link_uri.Scheme == Uri.UriSchemeHttp || link_uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(link_uri.AbsoluteUri);
            }
        }

        private void tabControl_main_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void radioButton_en_CheckedChanged(object sender, EventArgs e)
        {
            // With English as the source only simplified Chinese is enabled among the source-bound
            // boxes, and pt, ru and es stay enabled. Disabling does not untick a box; the start
            // handler ignores ticked boxes that do not apply to the source.
            if (radioButton_en.Checked)
            {
                this.checkBox_vnl.Enabled = false;
                this.checkBox_zh_TW.Enabled = false;
                this.checkBox_zh.Enabled = true;
                this.checkBox_thl.Enabled = false;
                this.checkBox_idl.Enabled = false;
                this.checkBox_jpl.Enabled = false;
                this.checkBox_ko.Enabled = false;
                this.checkBox_myl.Enabled = false;
                this.checkBox_enl.Enabled = false;
                this.textBox_LOG.AppendText(Environment.NewLine);
                this.textBox_LOG.AppendText(DateTime.Now.ToString() + "英语暂时只支持4种语言");

            }
        }

        private void radioButton_cn_CheckedChanged(object sender, EventArgs e)
        {
           // Undoes the English settings; simplified Chinese is disabled because it is now the
           // source.
           if(radioButton_cn.Checked)
            {
                this.checkBox_vnl.Enabled = true;
                this.checkBox_zh_TW.Enabled = true;
                this.checkBox_thl.Enabled = true;
                this.checkBox_idl.Enabled = true;
                this.checkBox_jpl.Enabled = true;
                this.checkBox_ko.Enabled = true;
                this.checkBox_myl.Enabled = true;
                this.checkBox_enl.Enabled = true;
                this.checkBox_zh.Enabled = false;

            }
        }

        private void button_check_new_Click(object sender, EventArgs e)
        {
            // Same upgrade rule as get_goodsinfo_Thread, run on demand on the UI thread; null
            // means the server did not answer.
            updata_respond my_updata_respond = Auto_Translate.httpRequest_Get_Upgrade_request_check();
            if (my_updata_respond != null)
            {
                
                if (Convert.ToInt32(my_updata_respond.Target_version) > Convert.ToInt32(DotNet_Context_Env.soft_version) || (my_updata_respond.manual_or_Force == "Force" && Convert.ToInt32(my_updata_respond.Target_version) != Convert.ToInt32(DotNet_Context_Env.soft_version)))
                {
                    Thread updatamanage_Threads = new Thread(updatamanage_Thread);  //启动下载线程
                    updatamanage_Threads.Name = "升级管理线程";
                    updatamanage_Threads.IsBackground = true; //设置成后台线程，当主线程关闭时，这个线程也关闭。前台线程，在没有执行完毕时，主线线程会等待。
                    updatamanage_Threads.Start(my_updata_respond);
                }
                else
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "你已经是最新版本" + DotNet_Context_Env.Get_soft_version_str(DotNet_Context_Env.soft_version) + "无需升级~!");
                }
            }
            else
            {
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now.ToString() + "服务器开小差了稍后检测~!");
            }
        }

        private void linkLabel_promotion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Replaces the whole log with numbered promotion steps and the user's registration
            // link.
            this.textBox_LOG.Text = "";
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(DateTime.Now.ToString());
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("1.点击按键  [复制专属超链接到剪切板]  获得您的专属推广链接 ");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("2.您的专属推广链接:");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Auto_Translate.get_user_reg_link(DotNet_Context_Env.server_UUID));
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("3.把您的软件使用心得与的翻译效果贴在 各种外贸论坛  跨境电商论坛 翻译兼职论坛  留学生论坛上");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("4.我推荐 雨果论坛 福步论坛 麦言社区 各种lazada shopee 亚马逊 wish论坛都可以 , 知乎 豆瓣 今日头条 百度贴吧 新浪微博 也都是不错的地方");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("5.您也可以录制您使用的软件时候的小视频 发布到抖音与快手上,还有您的朋友圈里");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("6.最最重要的事情是 不要忘记在结尾贴上您的专属 推广链接,(抖音 快手 评论置顶您的推广链接,朋友圈可以放二维码)");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("7.这个例子就很好    https://www.zhihu.com/question/421769372/answer/1588817447");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("8.这个例子也不错");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(" https://tieba.baidu.com/p/7082777675?pid=136343503993&cid=0#136343503993");
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText(Environment.NewLine);
            this.textBox_LOG.AppendText("8.软件设计的初衷就是 想让大家免费使用上 AI图片翻译助手,不过批量调用google翻译是收费的,梯子也是要钱的,花开发者的钱,这个说不过把~ 起码不能让开发者去讨饭把~,谢谢理解 ☺");




        }

        private void linkLabel_how_to_free_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts whatever the Tag holds, which the designer sets to a video page.
            string link = System.Convert.ToString(this.linkLabel_how_to_free.Tag);
            if (link != null)
            {
                Process.Start(link);
            }
        }
    }
}
