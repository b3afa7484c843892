using System;
using System.IO;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Xunit;

namespace SeltaTro.Tests
{
    // A persistent pair shaped like the configuration classes (owner with aggregated children).
    public class Owner : XPObject
    {
        public Owner(Session session) : base(session) { }
        public string Name { get; set; }
        [Association("Owner-Parts"), Aggregated]
        public XPCollection<Part> Parts { get { return GetCollection<Part>("Parts"); } }
    }

    public class Part : XPObject
    {
        public Part(Session session) : base(session) { }
        [Persistent("Select"), Size(-1)]
        public string Text { get; set; }
        [Association("Owner-Parts")]
        public Owner Owner { get; set; }
    }

    public class XpoSessionTests
    {
        [Fact]
        public void SavesThroughAssociationsAndDeletesSoftlyAcrossSessions()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vdb4");
            string connection = string.Format("XpoProvider=VistaDB5;Data Source={0};Pooling=True;Transaction Mode=Ignore", file);
            using (Session manager = new Session { ConnectionString = connection })
            using (Session server = new Session { ConnectionString = connection })
            {
                Owner owner = new Owner(manager) { Name = "Depot" };
                owner.Parts.Add(new Part(manager) { Text = "a" });
                new Part(manager) { Text = "b", Owner = owner };
                owner.Save();
                Assert.Same(owner, manager.FindObject<Owner>(new BinaryOperator("Name", "Dep%", BinaryOperatorType.Like)));

                Owner read = server.FindObject<Owner>(new BinaryOperator("Name", "Depot"));
                Assert.Equal(new[] { "a", "b" }, Array.ConvertAll(new[] { read.Parts[0], read.Parts[1] }, p => p.Text));
                Assert.Same(read, server.FindObject<Part>(new BinaryOperator("Owner", read)).Owner);

                owner.Delete();
                Assert.Null(server.FindObject<Part>(null));
                XPCollection<Part> parts = new XPCollection<Part>(server) { SelectDeleted = true };
                Assert.True(parts.Count == 2 && parts[0].IsDeleted && read.Parts.Count == 0);
            }
            File.Delete(file);
        }
    }
}
