/*
 * One name/value pair of a project's own variables (Project.KeyValues), handed to the templates.
 */
namespace EvleRen.ProjectManage
{
    public class KeyValue
    {
        public string Name = string.Empty;
        public string Value = string.Empty;
    }
}
