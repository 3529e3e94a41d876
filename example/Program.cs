using System;
using System.Data;
using Model;

// As the pages would: a teacher adds a course and its experiment, two students of one class
// hand in their reports, the teacher comments one, and the course and the reports are read back.
class Program
{
    static void Main()
    {
        dal.kechengService.Addkecheng(new kecheng { Name = "Optics", Nlei = "Physics" });
        // Addkecheng returns no id, so the course is read back by its name; "id desc" puts the
        // newest first when the name repeats.
        DataRow[] courses = dal.kechengService.Getkechengb().Select("name='Optics'", "id desc");
        int id = Convert.ToInt32(courses[0]["id"]);
        dal.kechengService.Updateshiyan(new kecheng { Sid = id, Nktime = "2026-12-14 08:00", Njtime = "2026-12-14 10:00", Ntimu = "Measure the focal length of a lens" });

        BLL.kechengbll.Addbao(new baog { Name = "Zhang San: Optics", Ncontent = "f = 10.2 cm", Npic = "zhang.png", Nbj = "Class 1" });
        BLL.kechengbll.Addbao(new baog { Name = "Li Si: Optics", Ncontent = "f = 9.8 cm", Npic = "li.png", Nbj = "Class 1" });
        // Highest id first, so reports[0] is normally Li Si's report, added last, and that report
        // gets the comment.
        DataRow[] reports = dal.baogService.Getkechengbj(new baog { Nbj = "Class 1" }).Select("", "id desc");
        dal.baogService.Updatepy(new baog { Sid = Convert.ToInt32(reports[0]["id"]), Npy = "Good, but give the error" });

        // Getkengcheng takes the id as text.
        kecheng course = BLL.kechengbll.Getkengcheng(id.ToString());
        Console.WriteLine("Course {0}: {1} ({2} to {3})", course.Name, course.Ntimu, course.Nktime, course.Njtime);
        Console.WriteLine("Reports of Class 1:");
        foreach (DataRow report in dal.baogService.Getkechengbj(new baog { Nbj = "Class 1" }).Rows)
            Console.WriteLine("  {0}: {1} [{2}] comment: {3}", report["name"], report["ccontent"], report["pic"], report["py"]);
    }
}
