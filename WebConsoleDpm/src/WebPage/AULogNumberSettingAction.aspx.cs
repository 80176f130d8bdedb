/*
 * Reads and sets the limit on how many automatic update result logs are kept, choosing the step
 * from the action request value. Show writes the current limit and breadcrumb path as JSON; submit
 * checks the posted value against the allowed range and stores it, returning no body.
 */
using System;
using System.Collections;
using Caltetix.Dpm;
using log4net;
using System.Web.SessionState;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_View_Action_AULogNumberSettingAction : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// 机器日志最大件数设定数的最小值
        /// </summary>
	    private readonly int MAXLOG_MIN = 1;

        /// <summary>
        /// 机器日志最大件数设定数的默认值
        /// </summary>
        private readonly int MAXLOG_DEFAULT = 10000;

        /// <summary>
        /// 机器日志最大件数设定数的最大值
        /// </summary>
        private readonly int MAXLOG_MAX = 100000;

        private static readonly ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Profile
        /// </summary>
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        /// <summary>
        /// ApplicationInstance
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        #region ==　画面处理　===========================

        /// <summary>
        /// 加载画面时触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            DPMUtility.DumpHttpReuest(Request, logger);

            // Any action other than show or submit only logs a warning and leaves the response
            // empty.
            switch (Request["action"])
            {
                case "show":
                    #region 画面初期表示时の処理です
                    Initialize();
                    #endregion
                    break;
                case "submit":
                    #region Submit处理
                    Execute();
                    #endregion
                    break;

                default:
                    #region 出错时处理
                    logger.Warn("Request[\"action\"] is error.");
                    #endregion
                    break;
            }

            logger.InfoFormat("Exit  : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// 初始化画面
        /// </summary>
        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            Hashtable serializerData = new Hashtable();

            string title = Resources.Message.DPM.Global.Title_MaxLogNumSetting;

            serializerData.Add("nodepath",
                DPMUtility.GetNodepath(Request["id"], title, "void(0)"));

            // The limit is sent as a string under MaxNumber, the same name that submit reads back.
            int max_log = DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.AUResultMaxNum;
            serializerData.Add("MaxNumber", max_log.ToString());

            Response.Write(JsonSerializer.Instance.ToJson(serializerData));

            logger.DebugFormat("Exit  : {0}.Initialize", this.GetType().Name);
        }

        /// <summary>
        /// 执行相应操作
        /// </summary>
        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            // 转换为整数
            int maxLog = Convert.ToInt32(Request["MaxNumber"]);

            // 最大件数的允许范围为 MAXLOG_MIN ~ MAXLOG_MAX, 如果取值超出范围，设置为默认值 MAXLOG_DEFAULT
            if (maxLog < MAXLOG_MIN || maxLog > MAXLOG_MAX)
            {
                // Out-of-range input is replaced by the default, not clamped to the nearest bound:
                // 0 or 100001 becomes 10000, while 500 is stored unchanged. Convert.ToInt32 turns
                // a missing MaxNumber into 0, which also ends up as 10000; a non-numeric value
                // throws instead.
                maxLog = MAXLOG_DEFAULT;
            }

            // 设置到数据库中
            DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.AUResultMaxNum = maxLog;

            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }

        #endregion

    }
}
