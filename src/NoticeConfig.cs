/// <summary>
/// Holds fixed user-facing messages, format templates, status tokens and service addresses as
/// public constants, with no logic of its own; because they are const, each value is copied into
/// calling code at compile time, so changing one means rebuilding the code that uses it.
/// </summary>
public class NoticeConfig
{
	public const string EXPIRE_MSG = "你的产品已超过使用期,现在去续费吗";

	public const string NOTICE_TITLE = "温馨提示";

	/// <summary>
	/// Is a format template with two placeholders, {0} and {1}.
	/// </summary>
	public const string XUFEI_HREF = "http://www.vendor.example/xufee_{0}^{1}.html";

	public const string NOTICE_ZHENGBAN = "警告:使用盗版造成机器不能正常启动由本人自行负责,请支持正版,谢谢合作!官方唯一网址:http://www.vendor.example";

	public const string MYWEBSITE = "http://www.vendor.example";

	/// <summary>
	/// Is a format template whose single placeholder {0} takes one argument.
	/// </summary>
	public const string NOTICE_SUCCESS = "云连接成功,正版授权给[{0}]";

	public const string NOTICE_PROCESSING = "正在分析网页{0}";

	public const string NOTICE_IMAGE_PROCESSING = "正在分析网页中的图片...";

	public const string NOTICE_IMAGE_DOWNLOADING = "正在下载网页中的图片:{0}";

	public const string NOTICE_PAGESAVING = "正在保存网页源文件...";

	public const string NOTICE_CSSFETCHING = "正在提取css中背景图片...";

	public const string NOTICE_PAGEBACKGROUND_DOWNLOADING = "下载网页中的背景图片:{0}";

	public const string NOTICE_UPDATENEED = "该版本已经不能使用,请去官方下载最新版本!";

	public const string REG_EMAIL_TIPS = "请输入购买时的email账号!";

	public const string REG_EMAIL_FAILS_TIPS = "没有查询到该账户的授权信息,请购买,或者联系qq:10000000";

	public const string REG_SUCCESS_TIPS = "注册成功,请重新启动软件!";

	public const string SUCCESS_TIPS = "ok";

	public const string NoticeSoftExpire = "2016-2-17";

	public const string Notice_ERROR_TIPS = "软件可能被破坏,请去官方下载最新版本,www.vendor.example";

	/// <summary>
	/// Starts with a backslash, so appending it to a directory path without a trailing separator
	/// still gives a valid file path.
	/// </summary>
	public const string Notice_UPDATEFILENAME = "\\Updater.exe";

	public const string Notice_NOREGISTER = "[未注册]";

	public const string Notice_EXISTREGISTER = "[已注册]";

	public const string EXPIRE_TIPS = "expire";

	public const string NOUSER_TIPS = "nouser";

	public const string API_URL = "http://203.0.113.11:99/dukeycssfetchapi.asmx";

	public const string ErrorDAOBAN = "连接不上服务器,如果你使用盗版造成损失责任自负!";
}
