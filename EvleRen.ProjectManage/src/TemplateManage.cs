/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace EvleRen.ProjectManage
{
    public class TemplateManage
    {
        public TemplateManage()
        {
        }
    }
}
