/*
 * Describes table cells for the browser. SSCTableCellType lists the type names a cell can carry.
 * SSCTableCell is the cell itself, with display fields, an optional menu, nested cells, a column
 * span and a sort value, plus static factories that fill the right fields for text, number, image,
 * link, progress and date-time cells. SetSortValue places the sort value in one of two fields:
 * only a client-side value is sent to the browser, while GetSortValue returns whichever field is
 * live. SSCTableViewElementCell carries a small clickable element with an SSCDataType payload.
 */
using System;
using WebConsole.Common.Util;

namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// sscTableCellType
    /// </summary>
    public sealed class SSCTableCellType
    {

        /// <summary>
        /// 普通的文本
        /// </summary>
        public const string text = "text";

        /// <summary>
        /// 数字
        /// </summary>
        public const string number = "number";

        /// <summary>
        /// 图片加文本
        /// </summary>
        public const string imageText = "imageText";

        /// <summary>
        /// 图片加文本
        /// </summary>
        public const string newImageText = "newImageText";

        /// <summary>
        /// checkbox
        /// </summary>
        public const string checkBox = "checkBox";

        /// <summary>
        /// radioButton
        /// </summary>
        public const string radioButton = "radioButton";

        /// <summary>
        /// 只显示图片
        /// </summary>
        public const string image = "image";

        /// <summary>
        /// 超链接，显示文本，访问点击超链接
        /// </summary>
        public const string link = "link";

        /// <summary>
        /// 按钮
        /// </summary>
        public const string button = "button";

        /// <summary>
        /// 带有菜单的元素
        /// </summary>
        public const string menu = "menu";

        /// <summary>
        /// 进度条
        /// </summary>
        public const string progress = "progressBar";

        /// <summary>
        /// 带下拉菜单
        /// </summary>
        public const string combox = "combobox";

        /// <summary>
        /// 容器
        /// </summary>
        public const string container = "container";
        /// <summary>
        /// 输入框
        /// </summary>
        public const string textBox = "textBox";

        /// <summary>
        ///层
        /// </summary>
        public const string div = "div";

        /// <summary>
        /// 表格里面嵌套表格
        /// </summary>
        public const string table = "table";

        /// <summary>
        /// 换行
        /// </summary>
        public const string breakLine = "breakLine";

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private SSCTableCellType()
        {

        }
    }
    /// <summary>   
    /// TreeTableCell Type    
    /// </summary>
    public class SSCTableCell : SSCDataType
    {
        /// <summary>
        /// Format passed to CommonUtility by the date-time factories that take no format argument.
        /// </summary>
        private const string dateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        private string textField;

        private string idField;

        private string titleField;

        private string cssField;

        /// <summary>
        /// Client-side sort value; set only when SetSortValue is called with isClientSort true, and
        /// read as text through sortValue.
        /// </summary>
        private object sortValueField;

        private string srcField;

        private string altField;

        private string valueField;

        private string nameField;

        private bool isTextOnRightField;

        private bool selectedField;

        private string onclickField;

        private string onmouseoverField;

        private string onmouseoutField;

        private string imgCssField;



        private string targetField;

        private string hrefField;

        private string typeField;

        /// <summary>
        /// 该表格单元 所属于的列的宽度。
        /// </summary>
        private string widthField;

        private SSCMenu menuField;


        /// <summary>
        /// Nested cells, written to the JSON like any other non-null value.
        /// </summary>
        private SSCTableCell[] cellsField;

        /// <summary>
        /// Chooses which of the two sort fields is live; the last SetSortValue call decides.
        /// </summary>
        private bool isClientSortField;

        /// <summary>
        /// Server-side sort value; no property exposes it, so it never reaches the JSON and is read
        /// only through GetSortValue.
        /// </summary>
        private object serverSortValueField;

        /// <summary>
        /// 列的合并
        /// </summary>
        private int colSpanField;

        /// <summary>
        /// 该单元格是否可见
        /// </summary>
        private bool visibleField;


        /// <summary>
        /// 该表格单元所属于的列的宽度。
        /// </summary>
        [Serialize(true)]
        public string width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }


        /// <summary>
        ///该表格单元含有的文本。 
        ///当type = "text",显示文本
        ///当type = "link",显示超链接文本
        ///当type = "imageText",显示图片和文本      
        /// </summary>
        [Serialize(true)]
        public string text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        [Serialize(true)]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <summary>
        ///该表格单元含有的tip 
        /// </summary>
        [Serialize(true)]
        public string title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        /// <summary>
        /// 指定该表格单元的CSS
        /// </summary>
        [Serialize(true)]
        public string css
        {
            get
            {
                return this.cssField;
            }
            set
            {
                this.cssField = value;
            }
        }

        /// <summary>
        /// 排序的值。页面上排序客户端使用的值
        /// 当SetSortValue(object sortValue, bool isClientSort)方法
        /// isClientSort = true的时候，这个值才会被赋值。
        /// </summary>
        [Serialize(true)]
        public string sortValue
        {
            // Gives null unless the last SetSortValue call asked for client sorting, so the key
            // appears in the JSON only then. For example, SetSortValue(42, true) yields "42",
            // while SetSortValue(42) yields null. An object whose ToString returns empty text is
            // also dropped by the converter.
            get
            {
                if (isClientSortField)
                {
                    if (null == sortValueField)
                    {
                        return null;
                    }
                    return sortValueField.ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// 该表格单元例如图片的路径地址
        /// </summary>
        [Serialize(true)]
        public string src
        {
            get
            {
                return this.srcField;
            }
            set
            {
                this.srcField = value;
            }
        }


        /// <summary>
        /// 该表格单元如果是图片显示不出来显示的文字
        /// </summary>
        [Serialize(true)]
        public string alt
        {
            get
            {
                return this.altField;
            }
            set
            {
                this.altField = value;
            }
        }

        [Serialize(true)]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        [Serialize(true)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// 该表格显示的文本是否靠右对齐
        /// 该表格单元如果是有图片显示的文字
        /// </summary>

        [Serialize(true)]
        public bool isTextOnRight
        {
            // A false value is omitted by the converter, so the key appears only when the text is
            // placed on the right.
            get
            {
                return this.isTextOnRightField;
            }
            set
            {
                this.isTextOnRightField = value;
            }
        }



        /// <summary>
        /// Like the other flags, sent only when true.
        /// </summary>
        [Serialize(true)]
        public bool selected
        {
            get
            {
                return this.selectedField;
            }
            set
            {
                this.selectedField = value;
            }
        }



        /// <summary>
        /// The image-link factories store their click target here rather than in href.
        /// </summary>
        [Serialize(true)]
        public string onclick
        {
            get
            {
                return this.onclickField;
            }
            set
            {
                this.onclickField = value;
            }
        }

        [Serialize(true)]
        public string onmouseover
        {
            get
            {
                return this.onmouseoverField;
            }
            set
            {
                this.onmouseoverField = value;
            }
        }

        [Serialize(true)]
        public string onmouseout
        {
            get
            {
                return this.onmouseoutField;
            }
            set
            {
                this.onmouseoutField = value;
            }
        }

        [Serialize(true)]
        public string imgCss
        {
            get
            {
                return this.imgCssField;
            }
            set
            {
                this.imgCssField = value;
            }
        }

        /// <summary>
        /// Carries no Serialize attribute, so the converter never writes it and the value stays on
        /// the server-side object.
        /// </summary>
        public string target
        {
            get
            {
                return this.targetField;
            }
            set
            {
                this.targetField = value;
            }
        }
        /// <summary>
        /// 该表格单元如果是超链接时的那个路径地址
        /// </summary>
        [Serialize(true)]
        public string href
        {
            get
            {
                return this.hrefField;
            }
            set
            {
                this.hrefField = value;
            }
        }

        /// <summary>
        /// 当该表格单元类型为 menu 时有值
        /// </summary>
        [Serialize(true)]
        public SSCMenu menu
        {
            // Written as a nested object when set; null leaves the key out.
            get
            {
                return this.menuField;
            }
            set
            {
                this.menuField = value;
            }
        }


        [Serialize(true)]
        public SSCTableCell[] cells
        {
            get
            {
                return this.cellsField;
            }
            set
            {
                this.cellsField = value;
            }
        }


        [Serialize(true)]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <summary>
        /// Defaults to false, and the converter omits false, so the key is present only for cells
        /// explicitly set visible.
        /// </summary>
        [Serialize(true)]
        public bool visible
        {
            get
            {
                return this.visibleField;
            }
            set
            {
                this.visibleField = value;
            }
        }

        [Serialize(true)]
        public string colSpan
        {
            // A span of one or less is reported as empty text, which the converter omits, so the
            // browser sees only spans of two or more. For example, 3 gives "3", while 1, 0 or -2
            // give "".
            get
            {
                if (colSpanField <= 1)
                {
                    return "";
                }
                return colSpanField.ToString();
            }
            set
            {
                // Text that is not a whole number within Int32 range, including null, leaves the
                // span at 0, while "-2" is accepted and stored as -2.
                if (!int.TryParse(value, out colSpanField))
                {
                    colSpanField = 0;
                }
            }
        }
    

        /// <summary>
        /// Leaves every field at its default: no type, not visible, no span and no sort value.
        /// </summary>
        public SSCTableCell()
        {
        }

        /// <summary>
        ///TreeTableCell 的构造函数。
        /// 为了兼容到以前的构造函数，type值还保留，但是type的值已经可有可无。
        /// 因为type类型虽然多了，但是实际上的用处已经不大了。尽量不要使用这个构造函数
        /// 而是用简洁的。或者其他构造函数
        ///</summary>
        public SSCTableCell(String type, String text, String href,
            String src, String alt, Boolean isTextOnRight)
        {
            // Stores the type as given. The css "link" is added only when the type is exactly
            // "link", compared case-sensitively, so a null or differently cased type gets no css.
            this.typeField = type;
            if (SSCTableCellType.link.Equals(type))
            {
                this.cssField = "link";
            }
            this.textField = text;
            this.hrefField = href;
            this.srcField = src;
            this.altField = alt;
            if (isTextOnRight)
            {
                this.isTextOnRightField = true;
            }
            else
            {
                this.isTextOnRightField = false;
            }
        }

        /// <summary>
        /// 创建TXET元素
        /// 
        /// 页面上TableCell的Href属性给出地址之后，
        /// 就自动变成超链接的元素，不用在给一个类型了。
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static SSCTableCell CreateTextCell(string text)
        {
            // For example, CreateTextCell("abc") gives type "text" and text "abc", with every
            // other field unset.
            return new SSCTableCell() { type = SSCTableCellType.text, text = text };
        }

        /// <summary>
        /// 创建输入框
        /// </summary>
        /// <returns></returns>
        public static SSCTableCell CreateTextBoxCell()
        {
            return new SSCTableCell() { type = SSCTableCellType.textBox };
        }

        /// <summary>
        /// 创建显示的文本是居中显示的元素
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static SSCTableCell CreateAlignCenterTextCell(string text)
        {
            // Reuses the text factory and adds the css class center.
            SSCTableCell cell = CreateTextCell(text);
            cell.css = "center";
            return cell;
        }

        /// <summary>
        /// 创建数字元素
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static SSCTableCell CreateNumberCell(string text)
        {
            // The text is stored as given; no number parsing or check happens here.
            return new SSCTableCell() { type = SSCTableCellType.number, text = text };
        }

        /// <summary>
        /// 通过指定值，显示图片。图片的地址和alt内容
        /// </summary>
        /// <returns></returns>
        public static SSCTableCell CreateImageCell(string src, string alt)
        {
            // Sets only type, src and alt.
            return new SSCTableCell() { type = SSCTableCellType.image, src = src, alt = alt };
        }

        /// <summary>
        /// 创建连接元素
        /// 如果在页面上的TableCell上写明了Href属性，就不需要这种类型的Cell了。
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static SSCTableCell CreateLinkCell(string text, string href)
        {
            // Sets css "link" alongside the type, as the legacy constructor does for the link
            // type.
            return new SSCTableCell() { type = SSCTableCellType.link, text = text, href = href, css = "link" };
        }

        /// <summary>
        /// 创建靠中显示的连接元素
        /// 如果在页面上的TableCell上写明了Href属性和css类型为center，
        ///就不需要这种类型的Cell了。
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static SSCTableCell CreateAlignCenterLinkCell(string text, string href)
        {
            // Replaces "link" with "link center", so both classes apply.
            SSCTableCell cell = CreateLinkCell(text, href);
            cell.css = "link center";
            return cell;
        }

        /// <summary>
        /// 创建进度条
        /// </summary>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static SSCTableCell CreateProgressCell(int progress)
        {
            // For example, 75 becomes value "75", and 0 becomes "0", which is non-empty and so
            // still sent; the range is not checked.
            return new SSCTableCell() { type = SSCTableCellType.progress, value = progress.ToString() };
        }

        /// <summary>
        /// 创建一个图片加上文本的元素   
        /// </summary>
        /// <param name="text"></param>
        /// <param name="src"></param>
        /// <param name="alt"></param>
        /// <returns></returns>
        public static SSCTableCell CreateImageTextCell(string text, string src, string alt)
        {
            // Text is placed on the right of the image, so isTextOnRight is sent as true.
            return new SSCTableCell() { type = SSCTableCellType.imageText, text = text, src = src, alt = alt, isTextOnRight = true };
        }

        /// <summary>
        /// 创建一个图片加上文本的可点击元素   
        /// </summary>
        /// <param name="text"></param>
        /// <param name="href"></param>
        /// <param name="src"></param>
        /// <param name="alt"></param>
        /// <returns></returns>
        public static SSCTableCell CreateImageLinkCell(string text, string href, string src, string alt)
        {
            // The href argument goes into onclick, not href. The title is set to empty text, which
            // the converter omits just like null.
            return new SSCTableCell() { type = SSCTableCellType.imageText, text = text, onclick = href, css = "link", src = src, alt = alt, isTextOnRight = true, title = string.Empty };
        }


        /// <summary>
        /// 创建一个图片加上文本的可点击元素   
        /// </summary>
        /// <param name="text"></param>
        /// <param name="href"></param>
        /// <param name="src"></param>
        /// <param name="alt"></param>
        /// <returns></returns>
        public static SSCTableCell NewCreateImageLinkCell(string text, string href, string src, string alt)
        {
            // Sets the same fields as CreateImageLinkCell; only the type differs, newImageText.
            return new SSCTableCell() { type = SSCTableCellType.newImageText, text = text, onclick = href, css = "link", src = src, alt = alt, isTextOnRight = true, title = string.Empty };
        }

        /// <summary>
        /// Shared last step of every date-time factory: a plain text cell holding the already
        /// formatted string, with no sort value.
        /// </summary>
        private static SSCTableCell CreateDateTimeCell(string dateTimeValue)
        {
            return new SSCTableCell() { type = SSCTableCellType.text, text = dateTimeValue };
        }


        /// <summary>
        ///创建一个TreeTableCell对象。使用这种方法,
        /// 显示的时候，把DateTime里面的值显示为格式为　string
        /// yyyy/MM/dd HH:mm:ss
        /// 说明：如果客户端需要转换时区，不要使用这个方法。
        /// 参考
        /// CreateUtcToClientDateTimeCell（）方法。
        ///</summary>
        public static SSCTableCell CreateDateTimeCell(DateTime dateTime)
        {
            // Uses the default dateTimeFormat.
            return CreateDateTimeCell(dateTime, dateTimeFormat);
        }

        /// <summary>
        /// 创建一个TreeTableCell对象
        /// 这种方法显示时会把DateTime里面的值显示为格式为format的　string
        /// 举个例子：format的值
        /// yyyy/MM/dd HH:mm:ss
        /// yyyy/MM/dd HH:mm:ss zzz
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static SSCTableCell CreateDateTimeCell(DateTime dateTime, string format)
        {
            // Formatting is left to CommonUtility; the cell keeps only the resulting text, so
            // sorting by date needs a separate SetSortValue call.
            return CreateDateTimeCell(CommonUtility.ConverteDateTimeToString(dateTime, format));
        }

        /// <summary>
        /// 创建一个TreeTableCell对象，
        /// 把Web服务器时间转换为UTC时间显示
        /// 格式化字符串的依据是：yyyy/MM/dd HH:mm:ss
        /// </summary>
        /// <param name="webServerDateTime"></param>
        /// <returns></returns>
        public static SSCTableCell CreateWebServerToUtcDateTimeCell(DateTime webServerDateTime)
        {
            // Each one-argument date-time factory below passes dateTimeFormat to its two-argument
            // partner.
            return CreateWebServerToUtcDateTimeCell(webServerDateTime, dateTimeFormat);
        }

        /// <summary>
        /// 创建一个TreeTableCell对象，
        /// 把Web服务器时间转换为UTC时间，按format格式显示
        /// </summary>
        /// <param name="webServerDateTime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static SSCTableCell CreateWebServerToUtcDateTimeCell(DateTime webServerDateTime, string format)
        {
            // Only the CommonUtility method called differs between the conversion factories; the
            // resulting cell is built the same way.
            return CreateDateTimeCell(CommonUtility.ConverteWebServerToUtcDateTimeToString(webServerDateTime, format));
        }

        /// <summary>
        /// 创建一个TreeTableCell对象
        /// 把UTC时间转换为Web服务器时间显示
        /// 格式化字符串的依据是：yyyy/MM/dd HH:mm:ss
        /// </summary>
        /// <param name="utcDateTime"></param>
        /// <returns></returns>
        public static SSCTableCell CreateUtcToWebServerDateTimeCell(DateTime utcDateTime)
        {
            return CreateUtcToWebServerDateTimeCell(utcDateTime, dateTimeFormat);
        }


        /// <summary>
        /// 创建一个TreeTableCell对象
        /// 把UTC时间转换为Web服务器时间，按format格式显示
        /// </summary>
        /// <param name="utcDateTime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static SSCTableCell CreateUtcToWebServerDateTimeCell(DateTime utcDateTime, string format)
        {
            return CreateDateTimeCell(CommonUtility.ConverteUtcToWebServerDateTimeToString(utcDateTime, format));
        }

        /// <summary>
        /// 创建一个TreeTableCell对象，
        /// 把UTC时间按照当前的Web客户端时区转换后显示
        /// 格式化字符串的依据是：yyyy/MM/dd HH:mm:ss
        /// </summary>
        /// <param name="utcDateTime"></param>
        /// <returns></returns>
        public static SSCTableCell CreateUtcToClientDateTimeCell(DateTime utcDateTime)
        {
            return CreateUtcToClientDateTimeCell(utcDateTime, dateTimeFormat);
        }


        /// <summary>
        /// 创建一个TreeTableCell对象
        /// 把UTC时间按照当前的Web客户端时区转换后，按format格式显示
        /// </summary>
        /// <param name="utcDateTime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static SSCTableCell CreateUtcToClientDateTimeCell(DateTime utcDateTime, string format)
        {
            return CreateDateTimeCell(CommonUtility.ConverteUtcToClientDateTimeToString(utcDateTime, format));
        }

        /// <summary>
        /// 创建一个TreeTableCell对象
        /// 把Web服务器时间按照当前的Web客户端时区转换后显示
        /// 格式化字符串的依据是：yyyy/MM/dd HH:mm:ss
        /// </summary>
        /// <param name="webServerDateTime"></param>
        /// <returns></returns>
        public static SSCTableCell CreateWebServerToClientDateTimeCell(DateTime webServerDateTime)
        {
            return CreateWebServerToClientDateTimeCell(webServerDateTime, dateTimeFormat);
        }

        /// <summary>
        ///创建一个TreeTableCell对象
        /// 把Web服务器时间按照当前的Web客户端时区转换后，按format格式显示
        /// </summary>
        /// <param name="webServerDateTime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static SSCTableCell CreateWebServerToClientDateTimeCell(DateTime webServerDateTime, string format)
        {
            return CreateDateTimeCell(CommonUtility.ConverteWebServerToClientDateTimeToString(webServerDateTime, format));
        }

        /// <summary>
        /// Returns the field chosen by the last SetSortValue call. For example, after
        /// SetSortValue(5, true) and then SetSortValue(9), the result is 9, and sortValue becomes
        /// null because the flag is now false, even though 5 remains stored.
        /// </summary>
        public object GetSortValue()
        {
            if (isClientSortField)
            {
                return sortValueField;
            }
            return serverSortValueField;
        }

        /// <summary>
        /// 设置排序值，一般用于服务端使用
        /// </summary>
        /// <param name="sortValue"></param>
        public void SetSortValue(object sortValue)
        {
            // Server-side form; the value is kept out of the JSON.
            SetSortValue(sortValue, false);
        }

        /// <summary>
        /// 如果使用了客户端排序。需要设置isClientSort = true;
        /// 表格的表头需要AllowClientSort = true;属性
        /// </summary>
        /// <param name="sortValue"></param>
        /// <param name="isClientSort"></param>
        public void SetSortValue(object sortValue, bool isClientSort)
        {
            // Only the chosen field is written, and the other one keeps whatever it held before.
            this.isClientSortField = isClientSort;
            if (isClientSort)
            {
                sortValueField = sortValue;
            }
            else
            {
                serverSortValueField = sortValue;
            }
        }
    }

    /// <summary>
    /// All six properties are marked for output; data accepts any SSCDataType and is written as a
    /// nested object when set.
    /// </summary>
    public class SSCTableViewElementCell : SSCDataType
    {
        private String typeField;

        private String onclickField;

        private String textField;

        private String cssField;

        private String titleField;

        private SSCDataType dataField;

        [Serialize(true)]
        public String type
        {

            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [Serialize(true)]
        public String onclick
        {

            get
            {
                return this.onclickField;
            }
            set
            {
                this.onclickField = value;
            }
        }

        [Serialize(true)]
        public String text
        {

            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        [Serialize(true)]
        public String css
        {

            get
            {
                return this.cssField;
            }
            set
            {
                this.cssField = value;
            }
        }

        [Serialize(true)]
        public String title
        {

            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        [Serialize(true)]
        public SSCDataType data
        {

            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }
}
