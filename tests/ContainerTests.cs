/*
 * xUnit tests pin down a container's behaviour: its starting values, the history line it appends
 * each time Position is set, how an oversized history file is restarted, an XML round trip, and
 * the hook methods' return values. Each test gets a new temporary folder, which Dispose removes.
 * NewContainer points the history file into that folder, so tests never touch the working
 * directory.
 */
using CommonTypesParms;
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace ContainerTests
{
    /// <summary>
    /// Each test gets a new instance, and so a temporary folder of its own for the history file.
    /// </summary>
    public class ContainerTests : IDisposable
    {
        readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            // The recursive flag removes the history file along with the folder; without it,
            // Delete throws on a non-empty directory.
            Directory.Delete(dir, true);
        }

        Container.container NewContainer()
        {
            Container.container c = new Container.container();
            // This replaces the default relative "containerhistory.txt" with a path in this test's
            // own folder.
            c.fileName = Path.Combine(dir, "history.txt");
            return c;
        }

        [Fact]
        public void Describe_StartsWithTheClassDefaults()
        {
            // This uses the plain constructor, not NewContainer, so the default fileName is still
            // in place to be checked.
            Container.container c = new Container.container();
            Assert.Equal("", c.Name);
            Assert.Equal(0, c.ID);
            Assert.Equal(containerType.UNKNOWN, c.Type);
            Assert.Equal(materialType.AIR, c.MaterialType);
            Assert.Equal(0f, c.Radius);
            Assert.Equal("", c.Annotation);
            Assert.Equal(containerPosition.UNKNOWN, c.Position);
            Assert.Equal("containerhistory.txt", c.fileName);
        }

        [Fact]
        public void Move_AppendsATimeStampedLineWithNameAndIdAsTheyStand()
        {
            Container.container c = NewContainer();
            c.Name = "A";
            c.ID = 3;
            c.Position = containerPosition.UNKNOWN;
            c.Name = "B";
            c.Position = containerPosition.UNKNOWN;

            // Each entry is preceded by CRLF, so splitting yields a leading empty piece: two moves
            // give "", entry one, entry two.
            string[] lines = File.ReadAllText(c.fileName).Split("\r\n");
            Assert.Equal(3, lines.Length);
            Assert.Equal("", lines[0]);
            Assert.EndsWith(": Container A ID:3 moved to position UNKNOWN.", lines[1]);
            Assert.EndsWith(": Container B ID:3 moved to position UNKNOWN.", lines[2]);
            // The text before ": Container" must parse as a date-time, which shows each line
            // starts with a timestamp.
            Assert.True(DateTime.TryParse(lines[1].Substring(0, lines[1].IndexOf(": Container")), out _));
        }

        [Fact]
        public void Move_WithEmptyFileNameWritesNothing()
        {
            Container.container c = NewContainer();
            c.fileName = "";
            c.Position = containerPosition.UNKNOWN;
            // With an empty fileName, the test expects no file to be created.
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void Move_StartsAHistoryFileOver500000BytesAfresh()
        {
            Container.container c = NewContainer();
            // 500001 ASCII characters are 500001 bytes, one past the limit.
            File.WriteAllText(c.fileName, new string('x', 500001));
            c.Position = containerPosition.UNKNOWN;

            string[] lines = File.ReadAllText(c.fileName).Split("\r\n");
            // Only the new entry remains, so the old contents were discarded rather than appended
            // to.
            Assert.Equal(2, lines.Length);
            Assert.Equal("", lines[0]);
            // The double space is the default empty Name.
            Assert.EndsWith(": Container  ID:0 moved to position UNKNOWN.", lines[1]);
        }

        [Fact]
        public void SaveAndLoad_KeepsValuesAndItemsAndLogsTheLoadToTheSavedFile()
        {
            Container.container c = NewContainer();
            c.Name = "A";
            c.ID = 3;
            c.Radius = 1.5f;
            c.ItemsInfo = new ArrayList { "tube 1", "tube 2" };
            c.Position = containerPosition.UNKNOWN;

            XmlSerializer serializer = new XmlSerializer(typeof(Container.container));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, c);
            Container.container loaded =
                (Container.container)serializer.Deserialize(new StringReader(xml.ToString()));

            Assert.Equal("A", loaded.Name);
            Assert.Equal(3, loaded.ID);
            Assert.Equal(1.5f, loaded.Radius);
            Assert.Equal(new object[] { "tube 1", "tube 2" }, loaded.ItemsInfo.ToArray());
            Assert.Equal(c.fileName, loaded.fileName);
            // Three pieces mean the move's entry plus one more written while deserializing into
            // the same fileName.
            Assert.Equal(3, File.ReadAllText(c.fileName).Split("\r\n").Length);
        }

        [Fact]
        public void Hooks_ReportSuccessAndTheBaseHoldsNoItemList()
        {
            Container.container c = NewContainer();
            Assert.True(c.Initialize(containerPosition.UNKNOWN));
            Assert.True(c.Reset());
            Assert.True(c.Shutdown());
            Assert.True(c.GetConfigParameters());
            Assert.True(c.UpdateItemsInContainer(new ArrayList(), false));
            Assert.True(c.GetContainerReportInfo(new ContainerReportInfo()));
            Assert.True(c.GetItemsInContainer(out ArrayList items));
            // The base class hands back a null list through the out parameter, yet still reports
            // success.
            Assert.Null(items);
        }
    }
}
