/*
 * Declares an empty class that has only a parameterless constructor.
 */
using System.Windows.Forms;



namespace ProjectManage
{
    public class TemplateManage
    {
        public TemplateManage()
        {
        }
    }
    
}
