namespace alsavex.model
{
    /// <summary>
    /// 节点类
    /// </summary>
    public class TreeNodes
    {
        /// <summary>
        /// 节点ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 节点文本
        /// </summary>
        public string text { get; set; }
        /// <summary>
        /// 是否有父节点
        /// </summary>
        public bool hasParent { get; set; }

        /// <summary>
        /// 是否有字节点
        /// </summary>
        public bool hasChild { get; set; }

        /// <summary>
        /// 父节点ID
        /// </summary>
        public int parentID { get; set; }


        /// <summary>
        /// 节点的级别
        /// </summary>
        public int level { get; set; }


        /// <summary>
        /// 是否展开
        /// </summary>
        public bool expanded { get; set; }


        /// <summary>
        /// 是否选中
        /// </summary>
        public bool selected { get; set; }


        /// <summary>
        /// 扩展属性
        /// </summary>
        public object tag { get; set; }

        /// <summary>
        /// Returns the node text, so any control that shows an object through ToString shows the
        /// label. tag can carry any payload for the node.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
    
}
