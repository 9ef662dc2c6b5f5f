/*
 * Relays project changes through one shared instance: OnProjectInfoChanged wraps the message type
 * in ProjectChangedEventArgs and raises ProjectInfoChanged with the project as sender.
 */
using EvleRen.ProjectManage;

namespace EvleRen.代码生成
{
    /// <summary>
    /// 项目信息变更的消息中心
    /// </summary>
    public class PluginMsg
    {
        public static PluginMsg PluginMsgInstance = new PluginMsg();

        public event ProjectInfoChangedHandler ProjectInfoChanged;

        public void OnProjectInfoChanged(Project project, emMessageType type)
        {
            // The null check skips raising the event when nothing has subscribed.
            if (ProjectInfoChanged != null)
                ProjectInfoChanged(project, new ProjectChangedEventArgs(type));
        }
    }

    public class ProjectChangedEventArgs : System.EventArgs
    {
        public emMessageType Type;

        public ProjectChangedEventArgs(emMessageType type)
        {
            Type = type;
        }
    }
}
