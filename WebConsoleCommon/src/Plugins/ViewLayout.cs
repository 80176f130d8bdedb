/*
 * Holds the names of the five main-page regions, top, body, left, right and bottom, as fixed
 * compass-direction strings. Views use these constants to name the region they sit in, or to reach
 * another region, instead of typing the literal text.
 */
namespace WebConsole.Common.Plugins
{
    /// <summary>
    /// 主要是用于内置的页面里, 视图之间沟通使用
    /// MainPage 有一些放置视图的位置。如 左边中间右边 。视图 位置的关系。
    /// </summary>
    public sealed class ViewLayout
    {
        /// <summary>
        /// 主页面上方
        /// </summary>
        public const string MainPage_Layout_Top = "NORTH";

        /// <summary>
        /// 主页面中间
        /// </summary>
        public const string MainPage_Layout_Body = "CENTER";

        /// <summary>
        /// 主页面左边
        /// </summary>
        public const string MainPage_Layout_Left = "WEST";
      
        /// <summary>
        /// 主页面右边
        /// </summary>
        public const string MainPage_Layout_Right = "EAST";

        /// <summary>
        /// 主页面下方
        /// </summary>
        public const string MainPage_Layout_Bottom = "SOUTH";

        /// <summary>
        /// Private, so no instance can be made and only the constants are used.
        /// </summary>
        private ViewLayout()
        {
        }
    }
}
