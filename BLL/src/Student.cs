/*
 * Business-layer wrapper that passes each student insert and lookup call straight to one shared
 * data-access object and returns its results unchanged.
 */
using System.Collections.Generic;
using System.Data;
using Model;
using DAL;

namespace BLL
{
    public class Student
    {
       /// <summary>
       /// Static, so every instance of this class shares one data-access object.
       /// </summary>
       private static readonly DAL.Student dal = new DAL.Student();

        public void Insert(StudentInfo student) {
            dal.Insert(student);
        }

        public StudentInfo GetStudentByPkId(int pkId)
        {
            return dal.GetStudentByPkId(pkId);
        }

        public IList<StudentInfo> GetStudent()
        {
            return dal.GetStudent();
        }

        public DataSet GetStudentA() {
            return dal.GetStudentA();
        }
    }
}
