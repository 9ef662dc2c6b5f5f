namespace EvleRen.代码生成
{
    /// <summary>
    /// 代码视图事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ProjectInfoChangedHandler(object sender, ProjectChangedEventArgs e);


    /// <summary>
    /// 消息类型
    /// </summary>
    public enum emMessageType
    {
        /// <summary>
        /// 刷新所有
        /// </summary>
        All,
        /// <summary>
        /// 更新时图更新
        /// </summary>
        Schema,
        /// <summary>
        /// 数据库变更
        /// </summary>
        DataBase,
        /// <summary>
        /// 空
        /// </summary>
        Empty,
        /// <summary>
        /// 数据库设置变更
        /// </summary>
        DataBaseSetting,
       
        
          


        /// <summary>
        /// 自定义模板
        /// </summary>
        Templates
        
    }

   
}
