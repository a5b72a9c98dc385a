namespace ElleRen.Core.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ElleRen.Core.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CellPhone {
            get {
                return ResourceManager.GetString("CellPhone", resourceCulture);
            }
        }

        public static string Cloud {
            get {
                return ResourceManager.GetString("Cloud", resourceCulture);
            }
        }

        public static string Cluster {
            get {
                return ResourceManager.GetString("Cluster", resourceCulture);
            }
        }

        public static string Computer {
            get {
                return ResourceManager.GetString("Computer", resourceCulture);
            }
        }

        public static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }

        public static string DefaultStyleSet {
            get {
                return ResourceManager.GetString("DefaultStyleSet", resourceCulture);
            }
        }

        public static string Firewall {
            get {
                return ResourceManager.GetString("Firewall", resourceCulture);
            }
        }

        public static string Internet {
            get {
                return ResourceManager.GetString("Internet", resourceCulture);
            }
        }

        public static string Lists_Diagrams {
            get {
                return ResourceManager.GetString("Lists_Diagrams", resourceCulture);
            }
        }

        public static string Lists_Elements {
            get {
                return ResourceManager.GetString("Lists_Elements", resourceCulture);
            }
        }

        public static string Lists_UmlTypes {
            get {
                return ResourceManager.GetString("Lists_UmlTypes", resourceCulture);
            }
        }

        public static string Notebook {
            get {
                return ResourceManager.GetString("Notebook", resourceCulture);
            }
        }

        public static string Printer {
            get {
                return ResourceManager.GetString("Printer", resourceCulture);
            }
        }

        public static string Router {
            get {
                return ResourceManager.GetString("Router", resourceCulture);
            }
        }

        public static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }

        public static string Sim11DefaultStyleSet {
            get {
                return ResourceManager.GetString("Sim11DefaultStyleSet", resourceCulture);
            }
        }

        public static string SmartPhone {
            get {
                return ResourceManager.GetString("SmartPhone", resourceCulture);
            }
        }

        public static string Switch {
            get {
                return ResourceManager.GetString("Switch", resourceCulture);
            }
        }

        public static string Tablet {
            get {
                return ResourceManager.GetString("Tablet", resourceCulture);
            }
        }

        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap watermark {
            get {
                object obj = ResourceManager.GetObject("watermark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string WifiRouter {
            get {
                return ResourceManager.GetString("WifiRouter", resourceCulture);
            }
        }
    }
}
