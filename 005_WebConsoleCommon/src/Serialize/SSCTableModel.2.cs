/*
 * Enumerations for how a table row is treated (normal, skipped or header) and for where table data
 * is loaded and paged.
 */
using System.Xml.Serialization;
using WebConsole.Common.Util;

namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// 忽略的行类型
    /// </summary>
    public enum SSCTableRowType
    {
        /// <summary>
        /// Explicit values keep stored or transmitted numbers stable if members are reordered.
        /// </summary>
        Normal = 0, //正常行
        Skip = 1,   //忽略的行
        Header = 2  //表头行
    }

    /// <summary>
    /// 填充表格数据模式，
    /// </summary>
    public enum TableModelType
    {
        /// <summary>
        /// Server一次加载所有数据，支持Web服务器端分页
        /// </summary>
        AllDataWebServer = 0,
        OnePageDataWebServer = 1,
        /// <summary>
        /// Server只加载一页的数据，同浏览器来进行翻页处理
        /// </summary>
        OnePageDataMangerServer = 2
    };
}
