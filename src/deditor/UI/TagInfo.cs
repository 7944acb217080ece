/*
 * Holds one tag's name, value and tips together with a group name, CmsName and px as settable
 * properties, with no logic of its own.
 */
namespace deditor.UI
{
    /// <summary>
    /// 标签信息
    /// </summary>
    public class TagInfo
    {
        public string TagName { get; set; }

        public string TagValue { get; set; }

        public string TagTips { get; set; }

        public string GroupName { get; set; }

        public string CmsName { get; set; }

        public int px { get; set; }

        public TagInfo()
        {
        }
    }
}
