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
        Header = 2,  //表头行

        /// <summary>
        /// The console's name for a caption row spanning the table (DPMUtility.CreateColSpanTableRow).
        /// </summary>
        CSV = Header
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
        OnePageDataMangerServer = 2,

        // Names the console's table models and paging/sort actions use for the three modes above.
        // Paged in memory by ChangePage (Pagination and SIMPLE are the cases that call ChangePage;
        // VIEW_ONLY is filled through SetOnePageDataWebServerObjects):
        Pagination = OnePageDataWebServer,
        SIMPLE = OnePageDataWebServer,
        VIEW_ONLY = OnePageDataWebServer,
        // Every row held, the view slicing the page (the paging action only changes page and size):
        SIMPLE_PRE_PAGE = AllDataWebServer,
        // One page from the management server plus its total (CreateSSCTableView with totalRows;
        // paging and sorting go back to the server through the page's delegate):
        MULTIPLE_PAGE = OnePageDataMangerServer,
        CheckBox = OnePageDataMangerServer,
        Detail = OnePageDataMangerServer,
        REF_OBJ = OnePageDataMangerServer,
        OneToMany = OnePageDataMangerServer,
        Table = OnePageDataMangerServer,
        SortablePageable = OnePageDataMangerServer,
        Normal = OnePageDataMangerServer,
        Sort = OnePageDataMangerServer,
        Array = OnePageDataMangerServer,
        STATIC_WITH_SELECT_KEY = OnePageDataMangerServer,
        Pluggable = OnePageDataMangerServer,
        SortStaticTable = OnePageDataMangerServer,
        Row = OnePageDataMangerServer
    };
}
