using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ScheduleViewer
{
    /// <summary>
    /// the colours of the categories, numbered as ConvertToColor expects; the category list stores each as this number less one
    /// </summary>
    public enum CategoryColor
    {
        None, Red, Orange, Peach, Yellow, Green, Teal, Olive, Blue, Purple, Maroon, Steel, DarkSteel, Gray, DarkGray, Black,
        DarkRed, DarkOrange, DarkPeach, DarkYellow, DarkGreen, DarkTeal, DarkOlive, DarkBlue, DarkPurple, DarkMaroon
    }

    public class Category
    {
        public string Name { get; set; }
        public CategoryColor Color { get; set; }
        public Guid Id { get; set; }
    }

    /// <summary>
    /// the account's categories, as Outlook keeps them in the CategoryList user configuration of the Calendar folder
    /// </summary>
    public class MasterCategoryList
    {
        static readonly XNamespace ns = "CategoryList.xsd";

        public List<Category> Categories { get; } = new List<Category>();

        public static MasterCategoryList Load(TextReader reader)
        {
            var list = new MasterCategoryList();
            foreach (XElement category in XDocument.Load(reader).Root.Elements(ns + "category"))
            {
                list.Categories.Add(new Category
                {
                    Name = (string)category.Attribute("name"),
                    Color = (CategoryColor)((int)category.Attribute("color") + 1),
                    Id = Guid.Parse((string)category.Attribute("guid"))
                });
            }
            return list;
        }

        public void Save(TextWriter writer)
        {
            new XDocument(new XElement(ns + "categories", Categories.Select(c => new XElement(ns + "category",
                new XAttribute("name", c.Name), new XAttribute("color", (int)c.Color - 1), new XAttribute("guid", c.Id.ToString("B"))))))
                .Save(writer);
            writer.Flush();
        }
    }
}
