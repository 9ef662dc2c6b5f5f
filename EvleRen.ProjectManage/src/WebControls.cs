/*
 * Plain serializable record holding a control type, description and image index, each property
 * reading and writing its backing field unchecked.
 */
using System;
using System.ComponentModel;
namespace EvleRen.ProjectManage
{
    [Serializable]
    public class WebControls
    {
        private string _Type;
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private string _Desc;
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }
        private int _ImageID = -1;
        /// <summary>
        /// A new instance holds -1, the DefaultValue the XML serializer leaves out and so leaves in
        /// place on reload.
        /// </summary>
        [DefaultValue(-1)]
        public int ImageID
        {
            get { return _ImageID; }
            set { _ImageID = value; }
        }
    }
}
