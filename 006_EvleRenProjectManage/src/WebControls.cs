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
        private int _ImageID;
        /// <summary>
        /// The attribute only informs designers and serializers; a new instance still holds 0 until
        /// ImageID is set.
        /// </summary>
        [DefaultValue(-1)]
        public int ImageID
        {
            get { return _ImageID; }
            set { _ImageID = value; }
        }
    }
}
