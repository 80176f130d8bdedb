/*
 * Reads and writes the session's GuardParameter settings as JSON, with the "action" request value
 * choosing "show" or "submit". Initialize writes each guard setting under its GuardParameterArry
 * key, along with a breadcrumb node path. Execute reads the same keys back from the request,
 * converts each one to GuardParameterKind and stores the whole set in one assignment. Keys are
 * paired with fields the same way in both directions, even where their names differ, such as
 * ApplyScenario for AssignmentScenario and PowerOnShutdown for OnOff.
 */
using System;
using System.Collections;
using log4net;
using WebConsole.Dpm.Util;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Resources;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage
{
	public partial class Resource_Manager_Action_GuardParameterSettingAction : SSCPage 
	{
		private static ILog logger = DpmLog.WebConsole;
		/// <summary>
		/// Fixed to this class's name, so log lines name this page even when the running type is a
		/// derived one.
		/// </summary>
		private static readonly string pageName = typeof(Resource_Manager_Action_GuardParameterSettingAction).Name;

		protected void Page_Load(object sender, EventArgs e)
		{			
			logger.InfoFormat("Enter : {0}.Page_Load", pageName );
			// A missing or unknown action only logs a warning and writes nothing.
			switch(Request["action"])
			{
				case "show":
					Initialize();
					break;
				case "submit":
					Execute();
					break;
				default:
					logger.Warn("Request[\"action\"] is error.");					
					break;
			}
			logger.InfoFormat("Exit  : {0}.Page_Load", pageName );
		}

		private void Initialize()
		{
			logger.DebugFormat("Enter : {0}.Initialize", pageName);

			// Each key is added once, and Hashtable.Add throws on a repeat, so the
			// GuardParameterArry keys used here must stay distinct.
			Hashtable h = new Hashtable();

			string ttl = Resources.Message.DPM.Global.Title_GuardParameterSetting;
			h.Add("nodepath", DPMUtility.GetNodepath(Request["id"], ttl, "javascript:return void(0);"));

			GuardParameter gp = DpmAPIManager.GetAPI( Session.SessionID ).DpmSetting.GuardParameter;
			h.Add( GuardParameterArry.AddComputer,    gp.AddComputer );
			h.Add( GuardParameterArry.DeleteComputer, gp.DeleteComputer );
			h.Add( GuardParameterArry.AddGroup,       gp.AddGroup );
			h.Add( GuardParameterArry.DeleteGroup,    gp.DeleteGroup );

			h.Add(GuardParameterArry.CreateScenario, gp.CreateScenario);
			h.Add(GuardParameterArry.UpdateScenario, gp.UpdateScenario);
			h.Add(GuardParameterArry.DeleteScenario, gp.DeleteScenario);

			h.Add( GuardParameterArry.ApplyScenario,  gp.AssignmentScenario );
			h.Add( GuardParameterArry.ReleaseScenario,gp.RelaseScenario );
			h.Add( GuardParameterArry.ExecuteScenario,gp.ExecutionScenario );
			h.Add( GuardParameterArry.StopScenario,   gp.StopScenario );
			h.Add( GuardParameterArry.PowerOnShutdown,gp.OnOff );

			h.Add(GuardParameterArry.PackageDownloadSetting, gp.DownloadSetting);
			h.Add(GuardParameterArry.AuOptionSetting, gp.AuOptionSetting);
			h.Add(GuardParameterArry.AuTimeSetting, gp.AuTimeSetting);
			Response.Write(JsonSerializer.Instance.ToJson(h));

			logger.DebugFormat("Exit  : {0}.Initialize", pageName );
		}

		/// <summary>
		/// Builds a fresh GuardParameter from the request values and replaces the stored one. No
		/// response body is written.
		/// </summary>
		private void Execute()
		{
			logger.DebugFormat("Enter : {0}.Execute", pageName);

			// パラメータを取得する
			GuardParameter p = default(GuardParameter);

			Type t = typeof (GuardParameterKind);

			p.AddComputer    = (GuardParameterKind)CommonUtility.ConvertStringToEnum( t, Request[GuardParameterArry.AddComputer] );
			p.DeleteComputer = (GuardParameterKind)CommonUtility.ConvertStringToEnum( t, Request[GuardParameterArry.DeleteComputer] );
			p.AddGroup       = (GuardParameterKind)CommonUtility.ConvertStringToEnum( t, Request[GuardParameterArry.AddGroup] );
			p.DeleteGroup    = (GuardParameterKind)CommonUtility.ConvertStringToEnum( t, Request[GuardParameterArry.DeleteGroup] );

			p.CreateScenario = (GuardParameterKind)CommonUtility.ConvertStringToEnum(t, Request[GuardParameterArry.CreateScenario]);
			p.UpdateScenario = (GuardParameterKind)CommonUtility.ConvertStringToEnum(t, Request[GuardParameterArry.UpdateScenario]);
			p.DeleteScenario = (GuardParameterKind)CommonUtility.ConvertStringToEnum(t, Request[GuardParameterArry.DeleteScenario]);

			p.AssignmentScenario = (GuardParameterKind)CommonUtility.ConvertStringToEnum( t, Request[GuardParameterArry.ApplyScenario] );
			p.RelaseScenario     = (GuardParameterKind)CommonUtility.ConvertStringToEnum( t, Request[GuardParameterArry.ReleaseScenario] );
			p.ExecutionScenario  = (GuardParameterKind)CommonUtility.ConvertStringToEnum( t, Request[GuardParameterArry.ExecuteScenario] );
			p.StopScenario       = (GuardParameterKind)CommonUtility.ConvertStringToEnum( t, Request[GuardParameterArry.StopScenario] );
			p.OnOff              = (GuardParameterKind)CommonUtility.ConvertStringToEnum( t, Request[GuardParameterArry.PowerOnShutdown] );
			// DIBExec has no form field. It gets the enum's default, so a submit replaces whatever
			// DIBExec held before.
			p.DIBExec            = default(GuardParameterKind);

			p.DownloadSetting = (GuardParameterKind)CommonUtility.ConvertStringToEnum(t, Request[GuardParameterArry.PackageDownloadSetting]);
			p.AuOptionSetting = (GuardParameterKind)CommonUtility.ConvertStringToEnum(t, Request[GuardParameterArry.AuOptionSetting]);
			p.AuTimeSetting = (GuardParameterKind)CommonUtility.ConvertStringToEnum(t, Request[GuardParameterArry.AuTimeSetting]);

			// The complete set is stored in one assignment, after all conversions have run.
			DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.GuardParameter = p;
			
			logger.DebugFormat("Exit  : {0}.Execute", pageName);
		}
	}
}
