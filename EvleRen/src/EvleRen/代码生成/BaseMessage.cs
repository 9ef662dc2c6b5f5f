/*
 * Messages to the main form each carry a MessageType and a path. Each subclass fixes its own type,
 * and MessageEntity also carries an entity definition.
 */
using EvleRen.Data.Schema;

namespace EvleRen.代码生成
{
    /// <summary>
    /// 发给主窗体的消息
    /// </summary>
    public class BaseMessage
    {
        public MessageType Type;
        public string Path;

        public BaseMessage(MessageType type, string path)
        {
            Type = type;
            Path = path;
        }
    }

    /// <summary>
    /// 打开实体
    /// </summary>
    public class MessageEntity : BaseMessage
    {
        public EntityDefinition EntityDefinition;

        public MessageEntity() : base(MessageType.EntityDefinitionOpen, string.Empty) { }
    }

    /// <summary>
    /// 选中的实体变更
    /// </summary>
    public class MessageEntityChanged : MessageEntity
    {
        /// <summary>
        /// MessageEntity's constructor runs first and sets EntityDefinitionOpen with an empty Path;
        /// the type is then replaced with EntityUsed, so Path stays empty.
        /// </summary>
        public MessageEntityChanged(EntityDefinition ed)
        {
            Type = MessageType.EntityUsed;
            EntityDefinition = ed;
        }
    }

    /// <summary>
    /// 打开模板库管理
    /// </summary>
    public class MessageTemplateMng : BaseMessage
    {
        public MessageTemplateMng(string templateName) : base(MessageType.TemplateManagerOpen, templateName) { }
    }
}
