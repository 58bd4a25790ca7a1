using System;

namespace image_translate
{
    /// <summary>What a worker thread is handed when it starts.</summary>
    public class Thread_Parameter
    {
        /// <summary>Index of the file in Auto_Translate.file_names.</summary>
        public int id;
        public string source;
        public string target;
        /// <summary>A file path, an object name, or the comma-separated URL list of a batch task.</summary>
        public string file_name_needupload;
        /// <summary>The output folder of the target language.</summary>
        public string folder_name;
        /// <summary>Progress points this thread adds when it ends.</summary>
        public double progressDuty;
        public int count_of_target;
        /// <summary>The target languages, "th,ko,".</summary>
        public string target_str;
        public string cell_no;
        public string password;
    }

    /// <summary>The server's answer to a user call: id says what happened, obj is the text.</summary>
    public class Json_Respond_UnifyData
    {
        public int id;
        public string obj;
    }

    /// <summary>One image of a finished translation task.</summary>
    public class Respond_data_of_imgdata
    {
        public string sourceUrl;
        public string url;
        /// <summary>"200" when the image was translated.</summary>
        public string errorCode;
    }

    /// <summary>The server's upgrade answer.</summary>
    public class updata_respond
    {
        /// <summary>Digits of the version, as DotNet_Context_Env.soft_version.</summary>
        public string Target_version;
        /// <summary>"Force" or "manual".</summary>
        public string manual_or_Force;
        /// <summary>Where the new version's zip is fetched from.</summary>
        public string Download_url;
    }

    public class News
    {
        public string title;
        public string content;
        public DateTime pubdate;
        public int valid_left_days;
        /// <summary>Seconds the news box stays open.</summary>
        public int Display_time;
    }

    public class client_Notify
    {
        public string time;
        public string Content;
    }

    /// <summary>A donation plan.</summary>
    public class good_info
    {
        public int goodid;
        public string describe;
        /// <summary>Yuan.</summary>
        public int price;
    }
}
