namespace deditor.api
{
    public delegate void Send(object sender, object msg);

    /// <summary>
    /// 中间人：各面板之间通过它收发消息
    /// </summary>
    public static class MiddleModule
    {
        public static event Send eventSend;

        /// <summary>
        /// Raises eventSend at once, in the caller's thread.
        /// </summary>
        public static void SendMessage(object sender, object msg)
        {
            if (eventSend != null)
            {
                eventSend(sender, msg);
            }
        }
    }

    /// <summary>
    /// 消息：frmname 为命令名，para 为参数
    /// </summary>
    public class FormInfo
    {
        public string frmname;

        public object para;
    }
}
