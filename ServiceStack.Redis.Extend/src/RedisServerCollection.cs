using System.Configuration;

namespace ServiceStack.Redis.Extend
{
    [ConfigurationCollection(typeof(RedisServer), CollectionType=ConfigurationElementCollectionType.AddRemoveClearMapAlternate, AddItemName="add", RemoveItemName="remove", ClearItemsName="clear")]
    public class RedisServerCollection : ConfigurationElementCollection
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        internal const string RedisServerPropertyName = "redisServer";
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        public override ConfigurationElementCollectionType CollectionType {
            get {
                return ConfigurationElementCollectionType.AddRemoveClearMapAlternate;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        protected override string ElementName {
            get {
                return RedisServerPropertyName;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        protected override bool IsElementName(string elementName) {
            return (elementName == RedisServerPropertyName);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        protected override object GetElementKey(ConfigurationElement element) {
            return ((RedisServer)(element)).Host;
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        protected override ConfigurationElement CreateNewElement() {
            return new RedisServer();
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        public RedisServer this[int index] {
            get {
                return ((RedisServer)(BaseGet(index)));
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        public RedisServer this[object host] {
            get {
                return ((RedisServer)(BaseGet(host)));
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        public void Add(RedisServer redisServer) {
            BaseAdd(redisServer);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        public void Remove(RedisServer redisServer) {
            BaseRemove(this.GetElementKey(redisServer));
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        public RedisServer GetItemAt(int index) {
            return ((RedisServer)(BaseGet(index)));
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        public RedisServer GetItemByKey(string host) {
            return ((RedisServer)(BaseGet(host)));
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.5")]
        public override bool IsReadOnly() {
            return false;
        }
    }
}
