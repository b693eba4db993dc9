using CommonTypesParms;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Example
{
    /// <summary>
    /// Describes a container, moves it twice, saves it as XML and loads it back; the XML and the
    /// history file land in the directory the program is started from.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            Container.container box = new Container.container();
            File.Delete(box.fileName);
            box.Name = "Sample";
            box.ID = 3;
            box.Radius = 1.5f;
            box.ItemsInfo = new System.Collections.ArrayList { "tube A1", "tube A2" };
            box.Position = containerPosition.UNKNOWN;
            box.Position = containerPosition.UNKNOWN;

            XmlSerializer serializer = new XmlSerializer(typeof(Container.container));
            using (FileStream fs = File.Create("container.xml"))
            {
                serializer.Serialize(fs, box);
            }
            Console.WriteLine(File.ReadAllText("container.xml"));

            Container.container loaded;
            using (FileStream fs = File.OpenRead("container.xml"))
            {
                loaded = (Container.container)serializer.Deserialize(fs);
            }
            Console.WriteLine();
            Console.WriteLine("Loaded: {0} ID:{1} radius {2} at {3}, items: {4}", loaded.Name, loaded.ID,
                loaded.Radius, loaded.Position, string.Join(", ", loaded.ItemsInfo.ToArray()));
            Console.WriteLine("History in {0}:{1}", loaded.fileName, File.ReadAllText(loaded.fileName));
        }
    }
}
