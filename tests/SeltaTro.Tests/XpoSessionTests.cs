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
        public void SavesThroughAssociationsAndDeletesSoftly()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vdb4");
            string connection = string.Format("XpoProvider=VistaDB5;Data Source={0};Pooling=True;Transaction Mode=Ignore", file);
            using (Session session = new Session())
            {
                session.ConnectionString = connection;
                session.Connect();
                Owner owner = new Owner(session) { Name = "Depot" };
                owner.Parts.Add(new Part(session) { Text = "a" });
                new Part(session) { Text = "b", Owner = owner };
                owner.Save();
                Assert.Equal(2, owner.Parts.Count);
                Assert.Same(owner, session.FindObject<Owner>(new BinaryOperator("Name", "Dep%", BinaryOperatorType.Like)));
            }
            using (Session other = new Session())
            {
                other.ConnectionString = connection;
                Owner owner = other.FindObject<Owner>(new BinaryOperator("Name", "Depot"));
                Assert.Equal(new[] { "a", "b" }, Array.ConvertAll(new[] { owner.Parts[0], owner.Parts[1] }, p => p.Text));
                Assert.Same(owner, other.FindObject<Part>(new BinaryOperator("Owner", owner)).Owner);
                owner.Delete();
                Assert.Null(other.FindObject<Part>(null));
                XPCollection<Part> deleted = new XPCollection<Part>(other) { SelectDeleted = true };
                Assert.True(deleted.Count == 2 && deleted[0].IsDeleted);
            }
            File.Delete(file);
        }
    }
}
