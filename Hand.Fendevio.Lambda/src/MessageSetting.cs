/*
 * Carries the settings for displaying a message card: title, main and detail text, ID, icon type,
 * the list of button strings, the accept and cancel button keys, and a check box caption. It is a
 * plain holder derived from Component. The constructor creates an empty button list, and every
 * property is a direct get and set on its field with no checks, so consumers read whatever values
 * were last assigned.
 */
using System;
using System.Collections.Generic;

namespace Hand.Fendevio.Lambda {
    /// <summary>
    /// メッセージ表示時の設定を管理します。
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class MessageSetting : System.ComponentModel.Component {

        #region インスタンス変数
        private System.ComponentModel.IContainer components;
        private string _Title;
        private string _MessageMain;
        private string _MessageDetail;
        private string _ID;
        /// <summary>
        /// Holds button strings in the order they were added; the constructor creates it empty so
        /// Button is non-null on a new instance.
        /// </summary>
        private List<string> _Button;
        private MessageIconType _IconType;
        private string _AcceptButton;
        private string _CancelButton;
        #endregion

        #region 生成系 / 破棄
        /// <summary>
        /// このインスタンスが使用している全てのコンポーネントをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は false</param>
        protected override void Dispose(bool disposing) {
            // The container is released only when disposing is true and the container exists; the
            // base class then cleans up.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();

        }
        #endregion

        #region プロパティ

        /// <summary>
        ///  メッセージ カードのタイトルを取得または設定します。
        /// タイトルバーにて最初に表示される文字列を指定します。
        /// (例) [業務コード] 画面名
        /// </summary>
        public string Title {
            get { return _Title; }
            set { _Title = value; }
        }
        /// <summary>
        /// メッセージ カードのタイトルの下部に表示されるメインメッセージを取得または設定します。
        /// 改行したい場合は、Environment.NewLine で行ってください。
        /// </summary>
        public string MessageMain {
            get { return _MessageMain; }
            set { _MessageMain = value; }
        }
        /// <summary>
        /// メッセージ カードの下部に表示される、詳細メッセージを取得または設定します。
        /// 詳細が不要な場合は、何も指定しなくても構いません。
        /// </summary>
        public string MessageDetail {
            get { return _MessageDetail; }
            set { _MessageDetail = value; }
        }
        /// <summary>
        /// 最下段に表示される、ＩＤを取得または設定します。
        /// </summary>
        public string ID {
            get { return _ID; }
            set { _ID = value; }
        }

        #endregion

        /// <summary>
        /// Starts as an empty string, unlike the other text fields, which start as null, so
        /// CheckBoxText returns null only if null is assigned.
        /// </summary>
        private string checkBoxText = "";

        #region コンストラクタ
        /// <summary>
        /// 既定の初期化処理を行います。
        /// </summary>
        public MessageSetting() {
            this._Button = new List<string>();
        }
        #endregion

        #region 生成系以外のプロパティ
        /// <summary>
        /// メッセージ カードのボタンの一覧を取得または設定します。
        /// </summary>
        public List<string> Button {
            // Returns the live list, not a copy, so callers that add or remove entries change this
            // setting directly.
            get {
                return _Button;
            }
            set {
                // Accepts any list, including null, which replaces the empty list created in the
                // constructor.
                _Button = value;
            }
        }


        /// <summary>
        /// アイコンを表示するタイプを取得または設定します。
        /// </summary>
        public MessageIconType IconType {
            get {
                // Not set by the constructor, so a new instance holds the enum's default zero
                // value until assigned.
                return _IconType;
            }
            set {
                _IconType = value;
            }
        }

        /// <summary>
        /// Acceptと認識するボタンのキーを取得または設定します。
        /// </summary>
        public string AcceptButton {
            get {
                return _AcceptButton;
            }
            set {
                // Stored as given, with no check against the strings in the Button list.
                _AcceptButton = value;
            }
        }


        /// <summary>
        /// Cancelと認識するボタンのキーを取得または設定します。
        /// </summary>
        public string CancelButton {
            get {
                return _CancelButton;
            }
            set {
                _CancelButton = value;
            }
        }




        public string CheckBoxText {
            get {
                return checkBoxText;
            }
            set {
                checkBoxText = value;
            }
        }



        #endregion

    }
}
