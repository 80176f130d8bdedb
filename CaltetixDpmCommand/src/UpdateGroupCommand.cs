/*
 * Updates a group on the new API, ID 63 with APIREQ_UpdateGroup. It carries the old group ID, a
 * new IGroupInfo and two ReflectSign flags for network and auto-update-time batch apply.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class UpdateGroupCommand : WinlinuxCommand
	{
		private string sendOldGroupId = "";
		/// <summary>
		/// Comes from ResourceFactory, and the cast throws during construction if a non-null result
		/// does not implement IGroupInfo.
		/// </summary>
		private IGroupInfo sendGroupInfo = (IGroupInfo)ResourceFactory.CreateObject(typeof(IGroupInfo));
		private ReflectSign sendIsNetReflect;
		private ReflectSign sendIsAUTimeReflect;

		public UpdateGroupCommand()
		{
			SendRequestID = 63;
			SendRequestType = APIREQ_UpdateGroup;
			IsOldApi = false;
		}

		public string SendOldGroupId
		{
			get { return this.sendOldGroupId; }
			set { this.sendOldGroupId = value; }
		}

		public Caltetix.Dpm.Model.IGroupInfo SendGroupInfo
		{
			get { return this.sendGroupInfo; }
			set { this.sendGroupInfo = value; }
		}

		public Caltetix.Dpm.Model.ReflectSign SendIsNetReflect
		{
			get { return this.sendIsNetReflect; }
			set { this.sendIsNetReflect = value; }
		}

		public Caltetix.Dpm.Model.ReflectSign SendIsAUTimeReflect
		{
			get { return this.sendIsAUTimeReflect; }
			set { this.sendIsAUTimeReflect = value; }
		}
		
	}
}
