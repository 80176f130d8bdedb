/*
 * Describes automatic OS deployment settings: an enable flag, concurrency, a waiting timeout, the
 * target group, the OS and scenario, the name patterns that pick target computers, two passwords,
 * and a protocol and port. Equals compares every field, treating a null password as an empty Pw
 * and a null pattern list as an empty one. ToString renders the same fields in the same order, so
 * GetHashCode, which is built from ToString, agrees with Equals. The struct holds reference-type
 * members, so copies share the same List and PasswordStruct instances.
 */
using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// OSデプロイメント自動化設定
    /// </summary>
    [Serializable]
    public struct AutoOSDeployment : IEquatable<AutoOSDeployment>
    {
        /// <summary>
        /// 自動デプロイ処理の有効化
        /// </summary>
        public bool Enable { get; set; }

        /// <summary>
        /// 同時デプロイ処理台数
        /// </summary>
        public int ConcurrencyNumbers { get; set; }

        /// <summary>
        /// デプロイメントサーバで保持するコンピュータ情報保持時間(min)
        /// </summary>
        public int WaitingTimeout { get; set; }

        /// <summary>
        /// グループ名
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// デプロイOSのID
        /// </summary>
        public string DeployOSId { get; set; }

        /// <summary>
        /// デプロイOS名
        /// </summary>
        public string DeployOSName { get; set; }

        /// <summary>
        /// OSインストールのシナリオ名
        /// </summary>
        public string ScenarioName { get; set; }

        /// <summary>
        /// Linux or Windows
        /// </summary>
        public string OSType { get; set; }

        /// <summary>
        /// 自動デプロイ完了時にクライアントのコンソールに表示しているメッセージを消すためのパスワード情報。
        /// </summary>
        public PasswordStruct OSPassword { get; set; }

        /// <summary>
        /// 自動化対象となるコンピュータ名のパターン情報を格納したリスト。リストの各要素は行に対応する。
        /// </summary>
        public List<string> ModelNamePattern { get; set; }

        /// <summary>
        /// デプロイメントユーザパスワード情報
        /// </summary>
        public PasswordStruct DeploymentUserPassword { get; set; }

        /// <summary>
        /// Protocol番号
        /// </summary>
        public int Protocol { get; set; }

        /// <summary>
        /// ポート番号
        /// </summary>
        public int Port { get; set; }
        #region IEquatable<AutoOSDeployment> メンバ

        /// <summary>
        /// 当該オブジェクトと別のオブジェクトとの比較
        /// </summary>
        /// <param name="other">比較するオブジェクト</param>
        /// <returns>true:同値</returns>
        public bool Equals(AutoOSDeployment other)
        {
            // Passwords compare only by Pw, so two settings that differ only in Salt count as
            // equal. Pattern lists compare by their lines joined with Environment.NewLine. A null
            // list, an empty list and a list holding one empty string all join to an empty string
            // and so match. Likewise, a single element containing a NewLine equals two elements
            // holding its two halves.
            return this.Enable == other.Enable &&
            this.ConcurrencyNumbers == other.ConcurrencyNumbers &&
            this.WaitingTimeout == other.WaitingTimeout &&
            this.GroupName == other.GroupName &&
            this.DeployOSId == other.DeployOSId &&
            this.DeployOSName == other.DeployOSName &&
            this.ScenarioName == other.ScenarioName &&
            this.OSType == other.OSType &&
            (this.OSPassword == null ? string.Empty : this.OSPassword.Pw) == (other.OSPassword == null ? string.Empty : other.OSPassword.Pw) &&
            string.Join(Environment.NewLine,this.ModelNamePattern??new List<string>()) == string.Join(Environment.NewLine,other.ModelNamePattern??new List<string>()) &&
            (this.DeploymentUserPassword == null ? string.Empty :  this.DeploymentUserPassword.Pw) == (other.DeploymentUserPassword == null ? string.Empty :  other.DeploymentUserPassword.Pw) &&
            this.Protocol == other.Protocol &&
            this.Port == other.Port;
        }
        #endregion

        /// <summary>
        /// ハッシュ値の返却
        /// </summary>
        /// <returns>オブジェクトのハッシュ値</returns>
        public override int GetHashCode()
        {
            // The hash comes from the comma-joined ToString text. Values that are equal under
            // Equals produce the same text and therefore the same hash. Different values can still
            // collide: GroupName "a,b" with DeployOSId "c" gives the same text as GroupName "a"
            // with DeployOSId "b,c".
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// 文字列の返却
        /// </summary>
        /// <returns>オブジェクトを表す文字列</returns>
        public override string ToString()
        {
            // Writes thirteen comma-separated fields in declaration order. Passwords appear as
            // their Pw text, patterns as their NewLine-joined lines, and null strings format as
            // empty.
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}",
                this.Enable,
                this.ConcurrencyNumbers,
                this.WaitingTimeout,
                this.GroupName,
                this.DeployOSId,
                this.DeployOSName,
                this.ScenarioName,
                this.OSType,
                this.OSPassword == null ? string.Empty : this.OSPassword.Pw,
                string.Join(Environment.NewLine, this.ModelNamePattern ?? new List<string>()),
                this.DeploymentUserPassword == null ? string.Empty : this.DeploymentUserPassword.Pw,
                this.Protocol,
                this.Port);
        }
    }
}
