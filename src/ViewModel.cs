/*
 * Holds the data an installer window binds to: interface captions in the chosen language, a
 * license agreement split into typed parts, a list of plugin targets with their install folders,
 * and the user's current choices. The constructor fills the language list, selects RU and calls
 * Rename, then builds four Software.REVIT entries and selects one of them. Rename is the only
 * method that writes the captions and rebuilds LiscenceDocument. It clears the agreement first, so
 * a language switch replaces the parts instead of appending to them. Each Plugin works out its own
 * install folder, archive name and file name from its software and version when it is constructed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using prinoVio.Models;

namespace prinoVio
{
    /// <summary>
    /// ViewModel для установщика плагинов obreVio
    /// Управляет данными интерфейса, плагинами и лицензионным соглашением
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        #region Свойства интерфейса

        /// <summary>
        /// Название установщика (зависит от выбранного языка)
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Описание установщика (зависит от выбранного языка)
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Версия установщика
        /// </summary>
        public string Version { get; set; } = "v." + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        
        /// <summary>
        /// Текст всплывающей подсказки для выбора языка
        /// </summary>
        public string LanguageTooltip { get; set; }
        
        /// <summary>
        /// Текст всплывающей подсказки для выбора плагина
        /// </summary>
        public string SelectedPluginTooltip { get; set; }
        
        /// <summary>
        /// Текст кнопки установки
        /// </summary>
        public string InstallText { get; set; }
        
        /// <summary>
        /// Текст ошибки (используется глобально)
        /// </summary>
        public string ErrorText { get; set; }
        
        /// <summary>
        /// Текст подсказки в случае успешной установки
        /// </summary>
        public string SuccessText { get; set; }
        
        /// <summary>
        /// Текст подтверждения принятия лицензионного соглашения
        /// </summary>
        public string AgreeText { get; set; }
        
        /// <summary>
        /// Коллекция частей лицензионного соглашения
        /// </summary>
        public ObservableCollection<PartDocument> LiscenceDocument { get; set; } = new ObservableCollection<PartDocument>();
        
        /// <summary>
        /// Часть лицензионного соглашения: Type = 0 - заголовок, Type = 1 - раздел, Type = 2 - параграф или подпункт
        /// </summary>
        public class PartDocument
        {
            /// <summary>
            /// Текст соответствующей части лицензионного соглашения
            /// </summary>
            public string Text { get; set; }
            
            /// <summary>
            /// Тип части лицензионного соглашения: 0 - заголовок, 1 - раздел, 2 - пункт или подпункт
            /// </summary>
            public int Type { get; set; } = 0;
            
            /// <summary>
            /// События свойств
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged = delegate { };
            
            /// <summary>
            /// Конструктор
            /// </summary>
            public PartDocument(string text, int type)
            {
                // Stores the text and its kind exactly as passed; nothing here restricts type to
                // 0, 1 or 2, so any other number is kept unchanged.
                Text = text;
                Type = type;
            }
        }
        
        /// <summary>
        /// Принято ли пользователем лицензионное соглашение
        /// </summary>
        public bool Agree { get; set; }
        
        /// <summary>
        /// Значение процесса установки (от 0 до 100)
        /// </summary>
        public int Progress { get; set; }
        
        /// <summary>
        /// Выбранный плагин
        /// </summary>
        public Plugin SelectedPlugin { get; set; }
        
        /// <summary>
        /// Информация о плагине
        /// </summary>
        public class Plugin
        {
            /// <summary>
            /// Выбранное ПО
            /// </summary>
            public Software Soft { get; set; }
            
            /// <summary>
            /// Название плагина и версия
            /// </summary>
            public string Name { get; set; }
            
            /// <summary>
            /// Директория установки плагина
            /// </summary>
            public string InstallDirectory { get; set; }
            
            /// <summary>
            /// Название архива с плагином
            /// </summary>
            public string ArchiveName { get; set; }
            
            /// <summary>
            /// Название файлов для удаления и загрузки
            /// </summary>
            public string FileName { get; set; }
            
            /// <summary>
            /// Версия выбранного ПО
            /// </summary>
            public string Version { get; set; }
            
            /// <summary>
            /// События свойств
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged = delegate { };
            
            /// <summary>
            /// Конструктор
            /// </summary>
            /// <param name="soft">Тип стороннего ПО</param>
            /// <param name="version">Версия ПО</param>
            public Plugin(Software soft, string version)
            {
                // Soft and Version keep the constructor arguments as given, while the three
                // path-related properties are filled further down, and only for the cases the
                // switch recognizes.
                Soft = soft;
                // The label is built by string concatenation, which uses the enum value's name, so
                // REVIT with "2023" gives "REVIT - 2023".
                Name = soft + " - " + version;
                Version = version;

                // Only Software.REVIT has a branch, so the install target can only be filled for
                // that software.
                switch (soft)
                {
                    case Software.REVIT:
                        // The version is matched as an exact string, so only "2021" through "2024"
                        // are accepted. Anything else, such as "2025" or "2023 " with a trailing
                        // space, falls to default and leaves InstallDirectory, ArchiveName and
                        // FileName null.
                        switch (version)
                        {
                            case "2021":
                                // Every accepted year takes the same path, and the year string
                                // itself becomes the last folder name, so no other per-year data
                                // is needed.
                                SetupPluginDirectory(version);
                                break;
                            case "2022":
                                SetupPluginDirectory(version);
                                break;
                            case "2023":
                                SetupPluginDirectory(version);
                                break;
                            case "2024":
                                SetupPluginDirectory(version);
                                break;
                            default:
                                break;
                        }

                        break;
                    // Default of the outer switch, for every Software value other than REVIT. The
                    // Plugin is still created with Soft, Name and Version set, but the three path
                    // properties stay null.
                    default:
                        break;
                }
                
                // This local function is declared after the switch that calls it, which C# allows.
                // It writes this Plugin's properties through the captured instance, so it returns
                // nothing.
                void SetupPluginDirectory(string pluginVersion)
                {
                    // Joins the current user's roaming application data folder with the add-ins
                    // subfolder for the given year, so "2023" ends in ...\Addins\2023. The
                    // verbatim literal already ends with a backslash, so the year is appended by
                    // plain concatenation rather than as a further Path.Combine argument.
                    InstallDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Autodesk\Revit\Addins\" + pluginVersion);
                    // The archive name is the same for every supported year; only InstallDirectory
                    // differs between entries.
                    ArchiveName = @"obreVio.zip";
                    // FileName is the archive name without its .zip extension, but it is set as a
                    // separate literal rather than derived from ArchiveName, so changing one does
                    // not change the other.
                    FileName = @"obreVio";
                }
            }
        }

        /// <summary>
        /// Коллекция плагинов
        /// </summary>
        public ObservableCollection<Plugin> Plugins { get; set; } = new ObservableCollection<Plugin>();
        
        /// <summary>
        /// Выбранный язык
        /// </summary>
        public Language SelectedLanguage { get; set; }
        
        /// <summary>
        /// Языки, доступные для выбора
        /// </summary>
        public ObservableCollection<Language> Languages { get; set; } = new ObservableCollection<Language>();
        
        #endregion
        
        /// <summary>
        /// События свойств
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        
        /// <summary>
        /// Конструктор ViewModel
        /// </summary>
        public ViewModel()
        {
            // Заполнение доступных языков
            Languages.Add(Language.RU);
            // The order of the Add calls is the order the languages appear in anything bound to
            // Languages; RU comes first and is also the default below.
            Languages.Add(Language.EN);

            // Установка языка по умолчанию
            SelectedLanguage = Language.RU;

            // Called with the language just selected, so the captions and the agreement start out
            // in that language; until Rename runs, the text properties are null and
            // LiscenceDocument is empty. Rename does not assign SelectedLanguage itself, so the
            // two are set separately.
            Rename(SelectedLanguage);

            // Заполнение доступных плагинов
            Plugins.Add(new Plugin(Software.REVIT, "2021"));
            // The four entries are added in year order, and the default selection below takes
            // Plugins[2], the third entry, which is the 2023 one; reordering or inserting entries
            // changes which plugin is preselected.
            Plugins.Add(new Plugin(Software.REVIT, "2022"));
            Plugins.Add(new Plugin(Software.REVIT, "2023"));
            // Every year added here is one the Plugin constructor recognizes, so each entry in
            // Plugins has a non-null InstallDirectory, ArchiveName and FileName.
            Plugins.Add(new Plugin(Software.REVIT, "2024"));

            // Установка плагина по умолчанию
            SelectedPlugin = Plugins[2];
        }
        
        /// <summary>
        /// Переименовывает интерфейс, согласно выбранному языку
        /// </summary>
        /// <param name="language">Язык установки</param>
        public void Rename(Language language)
        {
            // Switches on the argument, not on SelectedLanguage, so the captions follow whatever
            // value is passed, even one that differs from the current selection.
            switch (language)
            {
                // The RU branch sets six caption strings and then rebuilds the agreement from
                // scratch.
                case Language.RU:
                    // Переименовывания интерфейса
                    Name = "Установщик obreVio";
                    Description = "Плагины для автоматизации проектирования";
                    // Each branch must set every caption property. A property set in only one
                    // branch would keep the previous language's text after a switch, because
                    // nothing resets it.
                    LanguageTooltip = "Выберите язык";
                    SelectedPluginTooltip = "Выберите продукт и версию";
                    InstallText = "Установить";
                    // Rename never touches Agree, so a value already set there survives a language
                    // switch.
                    AgreeText = "Я прочел и принимаю условия лицензионного соглашения";
                    
                    // Переименовывания лицензионного соглашения
                    LiscenceDocument.Clear();
                    // The collection was cleared just above, so the agreement is rebuilt from
                    // scratch. ObservableCollection raises a change notification for the clear and
                    // for each Add, so a bound list refreshes item by item. Type 0 marks this
                    // first part as the title.
                    LiscenceDocument.Add(new PartDocument("ЛИЦЕНЗИОННОЕ СОГЛАШЕНИЕ ООО «Образец»", 0));
                    // Type 2 marks body text; this preamble comes directly after the title, before
                    // the first section heading.
                    LiscenceDocument.Add(new PartDocument("ВАЖНО - ПРОЧИТАЙТЕ ВНИМАТЕЛЬНО! Настоящее лицензионное соглашение (далее \"соглашение\") является юридическим документом, заключаемым между вами (физическим или юридическим лицом) и ООО «Образец» (далее \"компания\") относительно указанного выше программного продукта компании «obreVio» (далее \"программа\" или \"программное обеспечение\"), включающего в себя программное обеспечение, записанное на соответствующих носителях, любые печатные материалы и любую \"встроенную\" или \"электронную\" документацию. К \"программному обеспечению\" относятся также любые обновления и дополнения к программному обеспечению, исходно предоставленному ООО «Образец».  Любые программные компоненты, предоставленные совместно с программным обеспечением, правила пользования которыми определяются отдельным лицензионным соглашением, предоставляются на условиях последнего. Устанавливая, копируя, загружая, осуществляя доступ или иным образом используя указанное программное обеспечение, вы тем самым принимаете на себя условия настоящего соглашения. Если вы не согласны с условиями настоящего лицензионного соглашения, не устанавливайте и не используйте данное программное обеспечение; однако вы можете вернуть его продавцу и получить обратно полную стоимость покупки.", 2));
                    // Type 1 marks a section heading. No part links a paragraph to its heading, so
                    // insertion order alone decides which paragraphs fall under which heading.
                    LiscenceDocument.Add(new PartDocument("ЛИЦЕНЗИЯ НА ПРОГРАММУ", 1));
                    LiscenceDocument.Add(new PartDocument("Программное обеспечение защищено законами и международными соглашениями об авторских правах, а также другими законами и договорами, регулирующими отношения интеллектуальной собственности. Данное программное обеспечение лицензируется, а не продается.", 2));
                    // The section number is typed into the text itself, and Type carries no
                    // numbering, so a new section needs its number written into the string.
                    LiscenceDocument.Add(new PartDocument("1. ОБЪЕМ ЛИЦЕНЗИИ", 1));
                    // Consecutive Type 2 parts under one heading form that section's items. The
                    // bullet character is part of the text and is not derived from Type.
                    LiscenceDocument.Add(new PartDocument("• Прикладное программное обеспечение. Разрешается устанавливать, использовать, отображать, запускать или иным способом работать с одной копией данного программного обеспечения, или любой предыдущей версией программного обеспечения для той же операционной системы, на любом отдельном компьютере, рабочей станции, терминале, (далее \"компьютер\"). Основной пользователь компьютера, на котором работает указанная программа.", 2));
                    LiscenceDocument.Add(new PartDocument("• Хранение и использование в сети. Разрешается также хранить или установить копию программы на устройстве хранения данных (например, на сервере сети), предназначенном и используемом исключительно для работы программы на других ваших компьютерах в пределах локальной сети; однако при этом для каждого компьютера, на котором программа работает с устройства хранения данных, необходимо приобрести и зарегистрировать отдельную лицензию. Лицензия на программу неделима и не допускает одновременного использования программы на нескольких компьютерах.", 2));
                    LiscenceDocument.Add(new PartDocument("• Предоставление прав.  ООО «Образец» не предоставляет никаких прав иначе, чем явным о том утверждением.", 2));
                    LiscenceDocument.Add(new PartDocument("2. ОПИСАНИЕ ПРОЧИХ ПРАВ И ОГРАНИЧЕНИЙ", 1));
                    LiscenceDocument.Add(new PartDocument("• Запрет на вскрытие технологии, декомпиляцию и деассемблирование. Запрещается вскрывать технологию, декомпилировать или деассемблировать программное обеспечение за исключением случая и только в той степени, когда такие действия явно разрешены действующим законодательством, несмотря на наличие в лицензионном соглашении данного ограничения.", 2));
                    LiscenceDocument.Add(new PartDocument("• ООО «Образец» оставляет за собой право заблокировать использование бесплатной, ограниченной по функционалу версии продукта, если пользователь использует ее в коммерческой организации с целью извлечения прибыли этой организацией", 2));
                    LiscenceDocument.Add(new PartDocument("• Разделение компонентов. Программа лицензируется как единое изделие. Запрещается отделять от нее составляющие ее части для раздельного использования на нескольких компьютерах.", 2));
                    LiscenceDocument.Add(new PartDocument("• Товарные знаки.  Настоящее лицензионное соглашение не предоставляет вам никаких прав в отношении каких-либо торговых знаков или названий, принадлежащих ООО «Образец».", 2));
                    LiscenceDocument.Add(new PartDocument("• Временное пользование. Запрещается предоставлять программу во временное пользование.", 2));
                    LiscenceDocument.Add(new PartDocument("• Техническое обслуживание.  ООО «Образец» может оказывать услуги по техническому обслуживанию программы (далее \"техническое обслуживание\"). Правила обращения и работы службы технического обслуживания описаны в печатной и электронной документации ООО «Образец», а также в других материалах компании. Любые дополнительные программы и исходные тексты, переданные вам в порядке оказания услуг по техническому обслуживанию, должны рассматриваться как составная часть программного обеспечения и подпадают таким образом под действие ограничений и условий данного соглашения. Технические данные, которые сообщаются службе технического обслуживания в ходе обращения, могут быть использованы ООО «Образец»  для внутренних целей, включая техническое обслуживание и разработку программ. ООО «Образец»  не будет использовать данные сведения в форме, раскрывающей вас лично.", 2));
                    LiscenceDocument.Add(new PartDocument("• Расторжение соглашения. Без ущерба для каких-либо своих прав ООО «Образец» может прекратить действие настоящего соглашения при несоблюдении его условий и ограничений. При прекращении действия соглашения вы обязаны уничтожить все имеющиеся у вас копии и составные части программного обеспечения.", 2));
                    LiscenceDocument.Add(new PartDocument("3. ОБНОВЛЕНИЕ ПРОГРАММНОГО ОБЕСПЕЧЕНИЯ", 1));
                    LiscenceDocument.Add(new PartDocument("Если программное обеспечение обозначено как обновление, для его использования вы должны иметь действующую лицензию на использование программы, обозначенной ООО «Образец» как изделие, подлежащее обновлению. Программа, обозначенная как обновление, заменяет или дополняет (при этом, возможно, отключая) программу, являющуюся основанием вашего права на обновление. Вы имеете право использовать полученную в качестве обновления программу продукт только в соответствии с условиями и ограничениями настоящего лицензионного соглашения. Если программа является обновлением составной части пакета программ, на который вы получили лицензию как на единое изделие, данную программу разрешается использовать только как неотъемлемую составную часть этого единого пакета и не разрешается отделять ее для использования на нескольких компьютерах.", 2));
                    LiscenceDocument.Add(new PartDocument("4. АВТОРСКОЕ ПРАВО", 1));
                    LiscenceDocument.Add(new PartDocument("Все права собственности и авторские права на программу (в том числе, без ограничения, любые включенные в нее графические изображения, фотографии, анимации, видеозаписи, звукозаписи, музыка, текст и дополнительные программы - \"applets\"), содержание сопровождающих ее печатных материалов и любые копии программы принадлежат ООО «Образец» и ее поставщикам. Все права собственности и авторские права на содержание и в отношении его, доступ к которому предоставляет программа, принадлежат владельцу авторских прав на такое содержание и защищены законами и международными соглашениями об авторских правах.  Настоящее соглашение не предоставляет вам никаких прав на доступ к содержанию.  Если данный программный продукт содержит только электронную документацию, разрешается вывести на печать одну копию.  Копирование сопровождающих программное обеспечение печатных материалов запрещается.", 2));
                    LiscenceDocument.Add(new PartDocument("5. РЕЗЕРВНАЯ КОПИЯ", 1));
                    LiscenceDocument.Add(new PartDocument("После установки одной копии программного обеспечения, лицензия на использование которого предоставляется данным лицензионным соглашением, разрешается сохранить исходные носители, на которых данное программное обеспечение было предоставлено вам ООО «Образец», исключительно с целью архивирования или сохранения резервной копии. Если для использования программного обеспечения на компьютере необходимы исходные носители, разрешается сделать одну копию программного обеспечения исключительно для целей резервного копирования или архивирования. Запрещается создавать копии программного обеспечения и сопроводительной печатной документации способами, отличными от описанных явным образом в настоящем лицензионном соглашении.", 2));
                    LiscenceDocument.Add(new PartDocument("6. ОТКАЗ ОТ ОТВЕТСТВЕННОСТИ ЗА СОПУТСТВУЮЩИЕ УБЫТКИ", 1));
                    // This is the last of 24 parts in the RU list: one title, seven Type 1
                    // headings and sixteen Type 2 paragraphs.
                    LiscenceDocument.Add(new PartDocument("Ни при каких обстоятельствах ООО «Образец» или ее поставщики не несут никакой ответственности за любой ущерб (включая все без исключения случаи потери прибыли, остановки производства, потери данных или сведений, представляющих коммерческую ценность, а также любые другие потери или повреждения, влекущие за собой материальный ущерб), связанный с использованием или невозможностью использования данной программы ООО «Образец», даже если ее представители были извещены заранее о возможности такого ущерба. Если действующее законодательство не допускает отказа или ограничения ответственности за косвенный или случайный ущерб, то последнее ограничение к вам не относится.", 2));
                    break;
                // The EN branch mirrors RU, with the same six caption properties and an agreement
                // cleared and rebuilt in the same way.
                case Language.EN:
                    // Переименовывания интерфейса
                    Name = "obreVio installer";
                    Description = "Design Automation Plugins";
                    LanguageTooltip = "Choose language";
                    SelectedPluginTooltip = "Select product and version";
                    InstallText = "Install";
                    AgreeText = "I have read and accept the terms of the license agreement";
                    
                    // Переименовывания лицензионного соглашения
                    LiscenceDocument.Clear();
                    // The English agreement adds 24 parts with exactly the same Type sequence as
                    // the Russian one, position by position, so any layout keyed on Type looks the
                    // same in either language. A new part must be added to both lists at the same
                    // position to keep that match.
                    LiscenceDocument.Add(new PartDocument("LICENSE AGREEMENT LLC «Sample Vendor»", 0));
                    // This body text sits directly after the title, in the same position as the RU
                    // preamble.
                    LiscenceDocument.Add(new PartDocument("IMPORTANT - READ CAREFULLY! This license agreement (hereinafter \"agreement\") is a legal document entered into between you (an individual or legal entity) and Sample Vendor LLC (hereinafter \"company\") regarding the above software product of obreVio (hereinafter \"program\" or \" software\"), which includes software recorded on appropriate media, any printed materials and any \"embedded\" or \"electronic\" documentation. “Software” also includes any updates or additions to the software originally provided by Sample Vendor LLC. Any software components provided in conjunction with the software, the terms of use of which are determined by a separate license agreement, are provided under the terms of the latter. By installing, copying, downloading, accessing or otherwise using the software, you agree to be bound by the terms of this agreement. If you do not agree to the terms of this license agreement, do not install or use this software; however, you can return it to the seller and receive the full purchase price back.", 2));
                    LiscenceDocument.Add(new PartDocument("PROGRAM LICENSE", 1));
                    LiscenceDocument.Add(new PartDocument("The Software is protected by copyright laws and international treaties, as well as other laws and treaties governing intellectual property. This software is licensed, not sold.", 2));
                    // This is the first numbered heading, followed by three Type 2 items, the same
                    // as in the RU list.
                    LiscenceDocument.Add(new PartDocument("1. SCOPE OF THE LICENSE", 1));
                    LiscenceDocument.Add(new PartDocument("• Application software. You are permitted to install, use, display, run or otherwise operate one copy of this software, or any previous version of the software for the same operating system, on any single computer, workstation, terminal, (collectively, \"computer\"). The primary user of the computer on which the specified program is running.", 2));
                    LiscenceDocument.Add(new PartDocument("• Storage and use online. You are also permitted to store or install a copy of the program on a data storage device (for example, on a network server) designed and used exclusively for running the program on your other computers within the local network; however, a separate license must be purchased and registered for each computer on which the program runs from a storage device. The license for the program is indivisible and does not allow simultaneous use of the program on several computers.", 2));
                    LiscenceDocument.Add(new PartDocument("• Granting rights. Sample Vendor LLC does not grant any rights except by express statement.", 2));
                    LiscenceDocument.Add(new PartDocument("2. DESCRIPTION OF OTHER RIGHTS AND RESTRICTIONS", 1));
                    LiscenceDocument.Add(new PartDocument("• Prohibition on reverse engineering, decompilation and disassembly. You may not reverse engineer, decompile, or disassemble the software except and only to the extent that such actions are expressly permitted by applicable law, notwithstanding this limitation in the license agreement.", 2));
                    LiscenceDocument.Add(new PartDocument("• «Sample Vendor» LLC reserves the right to block the use of a free, limited-functionality version of the product if the user uses it in a commercial organization for the purpose of making a profit for that organization.", 2));
                    LiscenceDocument.Add(new PartDocument("• Separation of components. The program is licensed as a single product. It is prohibited to separate its constituent parts for separate use on several computers.", 2));
                    LiscenceDocument.Add(new PartDocument("• Trademarks. This license agreement does not grant you any rights in or to any trademarks or names owned by «Sample Vendor» LLC.", 2));
                    LiscenceDocument.Add(new PartDocument("• Temporary use. It is prohibited to provide the program for temporary use.", 2));
                    LiscenceDocument.Add(new PartDocument("• Maintenance. «Sample Vendor» LLC may provide program maintenance services (hereinafter referred to as “maintenance”). The rules for handling and operating the technical service service are described in the printed and electronic documentation of Sample Vendor LLC, as well as in other company materials. Any additional software or source code provided to you as part of our maintenance services shall be considered an integral part of the software and thus subject to the restrictions and terms of this agreement. Technical data that is communicated to the technical service department during the call may be used by Sample Vendor LLC for internal purposes, including maintenance and program development. Sample Vendor LLC will not use this information in a manner that reveals you personally.", 2));
                    LiscenceDocument.Add(new PartDocument("• Termination of the agreement. Without prejudice to any of its rights, «Sample Vendor» LLC may terminate this agreement if its terms and restrictions are not observed. Upon termination, you must destroy all copies and components of the software in your possession.", 2));
                    LiscenceDocument.Add(new PartDocument("3. SOFTWARE UPDATE", 1));
                    LiscenceDocument.Add(new PartDocument("If software is designated as an update, in order to use it, you must have a valid license to use the program designated by Sample Vendor LLC as an upgradeable product. A program designated as an update replaces or supplements (and may disable) the program that is the basis for your right to update. You have the right to use the product received as an update only in accordance with the terms and restrictions of this license agreement. If the software is an upgrade from a component of a software package that you have licensed as a single product, the software may only be used as an integral part of that single product and may not be separated for use on multiple computers.", 2));
                    LiscenceDocument.Add(new PartDocument("4. COPYRIGHT", 1));
                    LiscenceDocument.Add(new PartDocument("All proprietary rights and copyrights in the program (including, without limitation, any graphics, photographs, animations, videos, sound recordings, music, text and additional programs included therein - \"applets\"), the content of printed materials accompanying it and any copies of the program belong to Sample Vendor LLC and its suppliers. All ownership rights and copyrights in and to the content accessed by the program belong to the copyright owner of such content and are protected by international copyright laws and treaties. This agreement does not grant you any rights to access the content. If this software product contains only electronic documentation, you may print one copy. Copying of printed materials accompanying the software is prohibited.", 2));
                    LiscenceDocument.Add(new PartDocument("5. BACKUP", 1));
                    LiscenceDocument.Add(new PartDocument("Once you have installed one copy of the software licensed under this license agreement, you may retain the original media on which the software was provided to you by Sample Vendor LLC solely for archiving or backup purposes. If the original media is required to use the software on a computer, you may make one copy of the software solely for backup or archival purposes. You may not make copies of the software or accompanying printed documentation other than as expressly described in this license agreement.", 2));
                    LiscenceDocument.Add(new PartDocument("6. DISCLAIMER OF LIABILITY FOR INCIDENTAL DAMAGES", 1));
                    // Closing paragraph: after this Add the collection holds only the English
                    // agreement, because the Clear above removed the previous parts.
                    LiscenceDocument.Add(new PartDocument("Under no circumstances will Sample Vendor LLC or its suppliers be liable for any damages (including any and all loss of profits, business interruption, loss of data or information of commercial value, or any other loss or damage resulting from constitutes material damage) associated with the use or inability to use this program of Sample Vendor LLC, even if its representatives were notified in advance of the possibility of such damage. If applicable law does not allow the exclusion or limitation of liability for consequential or incidental damages, then this last limitation does not apply to you.", 2));
                    break;
                // A language without a branch changes nothing. The previous captions and agreement
                // stay in place, and no exception is raised.
                default:
                    break;
            }
        }
    }
}
