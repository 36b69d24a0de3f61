/*
 * Calls each BLL.Student method once: inserts two students, reads the first back by key, probes a
 * missing key, then lists every row both as StudentInfo objects and as DataSet rows.
 */
using System;
using System.Data;
using Model;

namespace Example
{
    /// <summary>
    /// 示例：通过 BLL.Student 调用每个方法
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            BLL.Student bll = new BLL.Student();
            // Both keys start at 0 so Insert assigns new ones and writes them back into these
            // objects, which the next line prints.
            StudentInfo first = new StudentInfo(0, "Zhang San", "Male", 20);
            StudentInfo second = new StudentInfo(0, "Li Si", "Female", 19);
            bll.Insert(first);
            bll.Insert(second);
            Console.WriteLine("Insert: new keys {0} and {1}", first.PkId, second.PkId);

            StudentInfo student = bll.GetStudentByPkId(first.PkId);
            Console.WriteLine("GetStudentByPkId({0}): {1}, {2}, {3}", first.PkId, student.Name, student.Sex, student.Age);
            // A key no row has is expected to return an empty StudentInfo, so this prints PkId 0
            // rather than throwing.
            student = bll.GetStudentByPkId(-1);
            Console.WriteLine("GetStudentByPkId(-1): PkId {0}", student.PkId);

            Console.WriteLine("GetStudent:");
            foreach (StudentInfo info in bll.GetStudent())
            {
                Console.WriteLine("  {0} {1} {2} {3}", info.PkId, info.Name, info.Sex, info.Age);
            }
            Console.WriteLine("GetStudentA:");
            foreach (DataRow row in bll.GetStudentA().Tables[0].Rows)
            {
                Console.WriteLine("  {0} {1} {2} {3}", row[0], row[1], row[2], row[3]);
            }
        }
    }
}
