/*
 * Queries image information through the new API, ID 63 with APIREQ_GetImageList. Callers set the
 * filters: image kind, OS ID, an int package type, start and end time strings and a computer name,
 * with the strings empty by default. Two receive members follow, an IList of IImageInfo and a List
 * of names, both null until assigned.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// イメージ情報:イメージリスト情報の取得を行うコマンド
	/// </summary>
	public class GetImageListCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetImageListCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			SendRequestType = APIREQ_GetImageList;
		}

		/// <summary>
		/// コマンドプロパティ:送信データにイメージ種別が設定されます
		/// </summary>
		private Caltetix.Dpm.Model.ImageKind sendImageType;

		/// <summary>
		/// イメージ種別
		/// </summary>
		public Caltetix.Dpm.Model.ImageKind SendImageType
		{
			// No initializer, so the kind is the enum's default value unless set.
			get { return this.sendImageType;  }
			set { this.sendImageType = value; }
		}

		/// <summary>
		/// コマンドプロパティ：送信データにＯＳＩＤが設定されます
		/// </summary>
		private string sendOSID = string.Empty;

		/// <summary>
		/// ＯＳＩＤ
		/// </summary>
		public string SendOSID
		{
			get { return this.sendOSID; }
			set { this.sendOSID = value; }
		}


		/// <summary>
		/// コマンドプロパティ：送信データにパッケージ種別が設定されます
		/// </summary>
		private int sendPackageType;

		/// <summary>
		/// パッケージ種別
		/// </summary>
		public int SendPackageType
		{
			// Package type is a bare int, zero by default.
			get { return this.sendPackageType; }
			set { this.sendPackageType = value; }
		}

		/// <summary>
		/// コマンドプロパティ：送信データに開始時間が設定されます
		/// </summary>
		private string sendStartTime = string.Empty;

		/// <summary>
		/// 開始時間
		/// </summary>
		public string SendStartTime
		{
			// Times are plain strings: this class neither parses them nor checks that the start
			// precedes the end.
			get { return this.sendStartTime; }
			set { this.sendStartTime = value; }
		}

		/// <summary>
		/// コマンドプロパティ：送信データに終了時間が設定されます
		/// </summary>
		private string sendEndTime = string.Empty;

		/// <summary>
		/// 終了時間
		/// </summary>
		public string SendEndTime
		{
			get { return this.sendEndTime; }
			set { this.sendEndTime = value; }
		}

		/// <summary>
		/// コマンドプロパティ：送信データにコンピュータ名が設定されます
		/// </summary>
		private string sendComputerName = string.Empty;

		/// <summary>
		/// コンピュータ名
		/// </summary>
		public string SendComputerName
		{
			get { return this.sendComputerName; }
			set { this.sendComputerName = value; }
		}

		/// <summary>
		/// コマンドプロパティ:受信データにイメージ情報のオブジェクトが設定されます
		/// </summary>
		private IList<IImageInfo> recImages;

		/// <summary>
		/// イメージ情報
		/// </summary>
		public IList<IImageInfo> RecImages
		{
			get { return this.recImages;  }
			set { this.recImages = value; }
		}

		/// <summary>
		/// コマンドプロパティ:受信データにイメージ名リスト<string>情報のオブジェクトが設定されます
		/// </summary>
		private List<string> imageNameList;

		/// <summary>
		/// イメージ名リスト
		/// </summary>
		public List<string> RecImageNameList
		{
			// Declared as the concrete List<string>, while RecImages uses IList, so RecImages
			// accepts any IList implementation but this property takes only a List<string>.
			get { return this.imageNameList; }
			set { this.imageNameList = value; }
		}



	}
}
