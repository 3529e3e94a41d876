/*
 * Tests the dal services and BLL wrappers end to end on the database for courses, reports,
 * resources, messages, reservations and teacher-student links. Each record is added, changed and
 * read back. Rows are found by a fresh random name, so leftovers from earlier runs never match.
 * Ids are looked up in the full tables from Getkechengb or Gettea.
 */
using System;
using System.Data;
using System.Linq;
using dal;
using Model;
using Xunit;

public class DalTests
{
    /// <summary>
    /// Takes the first 12 hex digits of a new GUID. RowOf fails if two rows share one.
    /// </summary>
    static string NewName() => Guid.NewGuid().ToString("N").Substring(0, 12);

    /// <summary>
    /// DataTable.Select with a name filter, then Single, which throws when the row is absent or not
    /// unique.
    /// </summary>
    static DataRow RowOf(DataTable table, string name) => table.Select("name='" + name + "'").Single();

    static int IdOf(DataTable table, string name) => Convert.ToInt32(RowOf(table, name)["id"]);

    [Fact]
    public void CoursesAreAddedUpdatedGivenAnExperimentAndReadBack()
    {
        string name = NewName(), renamed = NewName();
        Assert.True(kechengService.Addkecheng(new kecheng { Name = name, Nlei = "physics" }));
        int id = IdOf(kechengService.Getkechengb(), name);

        // Updatekecheng is given only Sid and Name. The check of lei below shows that the category
        // set at creation survives it.
        Assert.True(kechengService.Updatekecheng(new kecheng { Sid = id, Name = renamed }));
        Assert.True(kechengService.Updateshiyan(new kecheng { Sid = id, Nktime = "2026-03-01 08:00", Njtime = "2026-03-01 10:00", Ntimu = "Measure g" }));

        // The BLL and dal readers must agree; the BLL one is checked field by field.
        kecheng course = BLL.kechengbll.Getkengcheng(id.ToString());
        Assert.Equal(new[] { renamed, "Measure g", "2026-03-01 08:00", "2026-03-01 10:00" }, new[] { course.Name, course.Ntimu, course.Nktime, course.Njtime });
        Assert.Equal(renamed, kechengService.Getkengcheng(id.ToString()).Name);
        DataRow row = kechengService.Getkecheng(new kecheng { Sid = id }).Rows.Cast<DataRow>().Single();
        Assert.Equal("physics", row["lei"]);
    }

    [Fact]
    public void EveryServiceDeletesACourseById()
    {
        // Each service's Deletekecheng is given a course's Sid, and the course is then looked up
        // through kechengService, so all five must delete from the course table.
        Func<kecheng, bool>[] deletes = { kechengService.Deletekecheng, baogService.Deletekecheng, ziyuanService.Deletekecheng, xiaoxiService.Deletekecheng, yuyueService.Deletekecheng };
        foreach (var delete in deletes)
        {
            string name = NewName();
            kechengService.Addkecheng(new kecheng { Name = name });
            int id = IdOf(kechengService.Getkechengb(), name);
            Assert.True(delete(new kecheng { Sid = id }));
            Assert.Empty(kechengService.Getkecheng(new kecheng { Sid = id }).Rows);
        }
    }

    [Fact]
    public void ReportsAreAddedSubmittedCommentedAndListedByClass()
    {
        string bj = NewName(), first = NewName(), second = NewName(), other = NewName(), gx = NewName();
        string final = new string('f', 5000); // over 4000 characters, as nvarchar(max)
        Assert.True(baogService.Addbaog(new baog { Name = first, Ncontent = "draft", Npic = "a.png", Nbj = bj }));
        Assert.True(BLL.baogg.Addbao(new baog { Name = second, Ncontent = "done", Nbj = bj }));
        // This report is in a different class, so it must not appear in the class listing checked
        // at the end.
        Assert.True(BLL.kechengbll.Addbao(new baog { Name = other, Nbj = NewName() }));
        int id = IdOf(baogService.Getkechengb(), first);

        // Updatekecheng rewrites name and content. Updatetj, Updatepy and Updategx then each set
        // one column on the same row.
        Assert.True(baogService.Updatekecheng(new baog { Sid = id, Name = first, Ncontent = final }));
        Assert.True(baogService.Updatetj(new baog { Sid = id, Ntj = "submitted" }));
        Assert.True(baogService.Updatepy(new baog { Sid = id, Npy = "good work" }));
        Assert.True(baogService.Updategx(new baog { Sid = id, Ngx = gx }));

        baog report = baogService.Getkengcheng(id.ToString());
        Assert.Equal(new[] { first, final, "good work", "a.png" }, new[] { report.Name, report.Ncontent, report.Npy, report.Npic });
        Assert.Equal("submitted", RowOf(baogService.Getkechengb(), first)["tj"]);
        Assert.Equal(first, baogService.Getkechenggx(new baog { Ngx = gx }).Rows.Cast<DataRow>().Single()["name"]);
        // Both sides are sorted, as the order of the listing is not asserted.
        var names = baogService.Getkechengbj(new baog { Nbj = bj }).Rows.Cast<DataRow>().Select(r => (string)r["name"]).OrderBy(n => n);
        Assert.Equal(new[] { first, second }.OrderBy(n => n), names);
    }

    [Fact]
    public void ResourcesAreAddedUpdatedAndListed()
    {
        string name = NewName(), bj = NewName(), gx = NewName();
        Assert.True(ziyuanService.Addbaog(new ziyuan { Name = name, Ncontent = "slides", Nbj = bj, Npic = "s.pdf", Nke = "optics" }));
        // A second resource in another class, so the class query must return only the first.
        Assert.True(ziyuanService.Addbaog(new ziyuan { Name = NewName(), Nbj = NewName() }));
        int id = IdOf(ziyuanService.Getkechengb(), name);

        Assert.True(ziyuanService.Updatekecheng(new ziyuan { Sid = id, Name = name, Ncontent = "new slides" }));
        Assert.True(ziyuanService.Updategx(new ziyuan { Sid = id, Ngx = gx }));

        ziyuan resource = ziyuanService.Getkengcheng(id.ToString());
        Assert.Equal(new[] { name, "new slides", "s.pdf" }, new[] { resource.Name, resource.Ncontent, resource.Npic });
        Assert.Equal(name, ziyuanService.Getkechenggx(new ziyuan { Ngx = gx }).Rows.Cast<DataRow>().Single()["name"]);
        Assert.Equal(name, ziyuanService.Getkechengbj(new ziyuan { Nbj = bj }).Rows.Cast<DataRow>().Single()["name"]);
    }

    [Fact]
    public void MessagesAreAddedUpdatedAndListed()
    {
        string name = NewName();
        Assert.True(xiaoxiService.Addbaog(new xiaoxi { Name = name, Ncontent = "lab closed", Nke = "optics" }));
        int id = IdOf(xiaoxiService.Getkechengb(), name);
        Assert.True(xiaoxiService.Updatekecheng(new xiaoxi { Sid = id, Name = name, Ncontent = "lab open" }));
        Assert.Equal("lab open", xiaoxiService.Getkengcheng(id.ToString()).Ncontent);
    }

    [Fact]
    public void ReservationsAreAddedUpdatedAndListed()
    {
        string name = NewName();
        Assert.True(yuyueService.Addbaog(new yuyue { Name = name, Ncontent = "bench 3", Nbj = "A1" }));
        int id = IdOf(yuyueService.Getkechengb(), name);
        // yuyueService.Updatekecheng takes a baog, not a yuyue, and still updates the reservation.
        Assert.True(yuyueService.Updatekecheng(new baog { Sid = id, Name = name, Ncontent = "bench 4" }));
        Assert.Equal("bench 4", yuyueService.Getkengcheng(id.ToString()).Ncontent);
    }

    [Fact]
    public void TeachersAddStudentsAndSeeOnlyTheirOwn()
    {
        string teacherName = NewName(), student = NewName();
        // teaService.AddStu adds a teacher row, whose id then serves as ztInsertBy on students.
        Assert.True(teaService.AddStu(new teacher { Name = teacherName, Pwd = "t" }));
        string tid = IdOf(teaService.Gettea(), teacherName).ToString();

        Assert.True(StuService.AddStu(new Student { Name = student, Pwd = "s", Zname = "Li Lei", ztInsertBy = tid }));
        // A student of another teacher id, which Getstu must leave out.
        Assert.True(StuService.AddStu(new Student { Name = NewName(), ztInsertBy = NewName() }));

        DataRow row = StuService.Getstu(tid).Rows.Cast<DataRow>().Single();
        Assert.Equal(new object[] { student, "s", "Li Lei" }, new[] { row["name"], row["pwd"], row["zname"] });
        // teaService.Getstu lists the same teacher's students.
        Assert.Equal(student, teaService.Getstu(tid).Rows.Cast<DataRow>().Single()["name"]);
    }

    [Fact]
    public void MissingRowsGiveEmptyObjectsAndTables()
    {
        // A missing id, an empty id or null gives an object with null Name rather than null or an
        // exception. Teacher ids with no students give empty tables.
        Assert.Null(kechengService.Getkengcheng("999999").Name);
        Assert.Null(baogService.Getkengcheng("999999").Name);
        Assert.Null(ziyuanService.Getkengcheng("").Name);
        Assert.Null(xiaoxiService.Getkengcheng(null).Name);
        Assert.Null(yuyueService.Getkengcheng("999999").Name);
        Assert.Empty(StuService.Getstu(NewName()).Rows);
        Assert.Empty(teaService.Getstu(NewName()).Rows);
    }
}
