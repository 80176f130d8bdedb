/*
 * Fetches one image's details through the new API, ID 63 with APIREQ_GetImageDetail. It sends an
 * image kind defaulting to Backup, an image name and a bool flag, and RecImage is the receive
 * slot.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// イメージ情報:イメージ詳細情報の取得を行うコマンド
	/// </summary>
	public class GetImageDetailCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetImageDetailCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_GetImageDetail;
		}


		/// <summary>
		/// コマンドプロパティ:送信データにイメージ種別が設定されます
		/// </summary>
		private Caltetix.Dpm.Model.ImageKind sendImageType = ImageKind.Backup;

		/// <summary>
		/// イメージ種別
		/// </summary>
		public Caltetix.Dpm.Model.ImageKind SendImageType
		{
			get { return this.sendImageType;  }
			set { this.sendImageType = value; }
		}


		/// <summary>
		/// コマンドプロパティ:送信データにイメージ名が設定されます
		/// </summary>
		private string sendImageName = string.Empty;

		/// <summary>
		/// イメージ名
		/// </summary>
		public string SendImageName 
		{
			get { return this.sendImageName;  }
			set { this.sendImageName = value; }
		}

        /// <summary>
		/// コマンドプロパティ:送信データに標示方式が設定されます
        /// </summary>
        private bool SendforDiskInfo;

        /// <summary>
        /// 標示方式
        /// </summary>
        public bool SendForDiskInfo
        {
            // The backing field differs from the property only in capitalization, SendforDiskInfo
            // against SendForDiskInfo, so a one-letter slip switches between them inside this
            // class.
            get { return this.SendforDiskInfo; }
            set { this.SendforDiskInfo = value; }
        }


		/// <summary>
		/// コマンドプロパティ:受信データにイメージ情報クラスのxobjectが設定されます
		/// </summary>
		private Caltetix.Dpm.Model.IImageInfo recImage = (IImageInfo)ResourceFactory.CreateObject(typeof(IImageInfo));

		/// <summary>
		/// イメージ情報
		/// </summary>
		public Caltetix.Dpm.Model.IImageInfo RecImage
		{
			// Created by ResourceFactory and cast at construction, so it is non-null until
			// reassigned; the cast throws if a non-null result does not implement IImageInfo.
			get { return this.recImage;  }
			set { this.recImage = value; }
		}

	}
}
