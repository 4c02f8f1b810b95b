/*
 * Checks library behaviour that needs no running services: building an entry from a posted form,
 * looking up and overriding content types, round-tripping the extra-field collection through
 * XmlSerializer, and the SQL date bounds. Each test calls the library directly and checks the
 * result with xUnit assertions. RoundTrip serializes an EntryDto to a string and reads it back, so
 * checks run on an object rebuilt only from the XML.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using PromoNet.Services.Client;
using Xunit;

namespace PromoNet.Services.Client.Tests
{
    public class OfflineJobTests
    {
        [Fact]
        public void CreateEntryDataReadsThePostedForm()
        {
            // The form holds a non-numeric Age ("old") and an ExtraFields list with a blank name
            // between two commas, so the assertions expect Age 0 and only Store and City as keys,
            // in listed order, while ServerName keeps the port from the URL.
            var request = new HttpRequest("enter.aspx", "http://contest.example:8080/enter.aspx",
                "PromoId=7&FirstName=Ann&Email=ann@example.com&Age=old&Province=3&ExtraFields=Store, ,City&Store=Main&City=Toronto");

            var entry = PromoService.Instance.CreateEntryData(request);

            Assert.Equal(7, entry.PromoId);
            Assert.Equal(3, entry.ProvinceId);
            Assert.Equal("Ann", entry.FirstName);
            Assert.Equal("ann@example.com", entry.Email);
            Assert.Equal(0, entry.Age);
            Assert.Equal("contest.example:8080", entry.ServerName);
            Assert.Equal(new[] { "Store", "City" }, entry.ExtraFields.Keys.ToArray());
            Assert.Equal("Main", entry.ExtraFields["Store"]);
            Assert.Equal("Toronto", entry.ExtraFields["City"]);
        }

        [Fact]
        public void MimeMapLooksUpAndOverridesExtensions()
        {
            // The lookups are expected to accept a bare extension or a file name with several
            // dots, taking the part after the last dot, and to give null for an unknown extension.
            var map = MimeMap.Instance;
            Assert.Equal("application/pdf", map.GetContentType("pdf"));
            Assert.Equal("application/pdf", map.GetContentType("report.v2.pdf"));
            Assert.Null(map.GetContentType("nosuchext"));

            // SetMimeType is called with and without a leading dot, and both forms are expected to
            // take effect; these writes go to the shared Instance, which the Assert.Same below
            // checks is still the same object.
            map.SetMimeType("application/x-custom", ".custom");
            map.SetMimeType("video/mp4", "flv");
            Assert.Equal("application/x-custom", map.GetContentType("custom"));
            Assert.Equal("video/mp4", map.GetContentType("clip.flv"));
            Assert.Same(map, MimeMap.Instance);
        }

        [Fact]
        public void ExtraFieldsSurviveXmlSerialization()
        {
            var entry = new EntryDto { FirstName = "Ann" };
            entry.ExtraFields["Store"] = "Main";
            entry.ExtraFields["City"] = "Ottawa";
            // Setting City twice is expected to replace the value rather than add a second key,
            // and key order must survive serialization, so index 0 reads back as Store's value.
            entry.ExtraFields["City"] = "Toronto";

            var copy = RoundTrip(entry);
            Assert.Equal("Ann", copy.FirstName);
            Assert.Equal(new[] { "Store", "City" }, copy.ExtraFields.Keys.ToArray());
            Assert.Equal("Main", copy.ExtraFields[0]);
            Assert.Equal("Toronto", copy.ExtraFields["City"]);

            // An entry with no extra fields must come back with an empty collection, and the
            // properties written after it, such as LastName, must still be read.
            var empty = RoundTrip(new EntryDto { LastName = "Lee" });
            Assert.Equal(0, empty.ExtraFields.Count);
            Assert.Equal("Lee", empty.LastName);

            var serializer = new XmlSerializer(typeof(EntryDto));
            // Two pairs with the same name are expected to merge into one key whose value joins
            // both with a comma, giving "S,M"; Email, placed after the collection, checks that
            // reading moves past it.
            var repeated = (EntryDto)serializer.Deserialize(new StringReader(
                "<EntryDto><ExtraFields><key-value-pair name=\"Size\" value=\"S\"/><key-value-pair name=\"Size\" value=\"M\"/></ExtraFields><Email>a@b.c</Email></EntryDto>"));
            Assert.Equal(1, repeated.ExtraFields.Count);
            Assert.Equal("S,M", repeated.ExtraFields["Size"]);
            Assert.Equal("a@b.c", repeated.Email);

            // ReadXml is called first on the self-closing <Empty/> and then on <Full>; the second
            // collection finding Size shows the first call is expected to consume the empty
            // element and leave the reader on its next sibling.
            var reader = XmlReader.Create(new StringReader(
                "<Pairs><Empty/><Full><key-value-pair name=\"Size\" value=\"S\"/></Full></Pairs>"));
            reader.ReadStartElement("Pairs");
            new SerializableNameValueCollection().ReadXml(reader);
            var next = new SerializableNameValueCollection();
            next.ReadXml(reader);
            Assert.Equal("S", next["Size"]);
        }

        [Fact]
        public void SqlDateBoundsIgnoreTheDateTheyAreCalledOn()
        {
            // Both bounds are expected to be fixed values whatever DateTime the extension is
            // called on, whether the current time or the default value.
            Assert.Equal(new DateTime(1753, 1, 1), DateTime.Now.SqlMinValue());
            Assert.Equal(new DateTime(9999, 12, 31, 23, 59, 59), default(DateTime).SqlMaxValue());
        }

        private static EntryDto RoundTrip(EntryDto entry)
        {
            var serializer = new XmlSerializer(typeof(EntryDto));
            var writer = new StringWriter();
            serializer.Serialize(writer, entry);
            return (EntryDto)serializer.Deserialize(new StringReader(writer.ToString()));
        }
    }
}
