/*
 * Reads and writes student records through DBHelper. Insert runs a stored procedure and copies the
 * generated key back into the passed object. Two read methods turn rows of PkId, Name, Sex and Age
 * into StudentInfo objects by column position, and GetStudentA returns the whole table as a
 * DataSet. The class has no fields, so its methods need no call order.
 */
using DBUtility;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace DAL
{
    public class Student
    {
        /// <summary>
        /// 插入学生信息
        /// </summary>
        public void Insert(StudentInfo student)
        {
            
            DbParameter[] parameters = {
                                        DBHelper.MakeOutParam("@pkId",DbType.Int32,4,student.PkId),
                                        DBHelper.MakeInParam("@name",DbType.String,50,student.Name),
                                        DBHelper.MakeInParam("@sex",DbType.String,50,student.Sex),
                                        DBHelper.MakeInParam("@age",DbType.Int32,4,student.Age)
                                   };

            // Only a student with PkId 0 is inserted; any other value is silently skipped.
            if (student.PkId == 0)
            {
                
                DBHelper.RunProc("InsertStudent", parameters, CommandType.StoredProcedure);
                // The cast expects the procedure to have set the output; a DBNull value would
                // throw.
                student.PkId = (int)parameters[0].Value;
            }
        }
        /// <summary>
        /// 根据学生编号获取学生信息
        /// </summary>
        public StudentInfo GetStudentByPkId(int pkId)
        {
            StudentInfo student;
            DbParameter[] parameters = { DBHelper.MakeInParam("@pkId", DbType.Int32, 4, pkId) };
            using (IDataReader reader = DBHelper.ExecuteReader("GetStudentByPkId", parameters,CommandType.StoredProcedure))
            {
                // Only the first row is used; with no match a default StudentInfo is returned
                // rather than null.
                if (reader.Read())
                {
                    // Columns are read by position, and GetString throws if Name or Sex is NULL.
                    student = new StudentInfo(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));
                }
                else
                {
                    student = new StudentInfo();
                }
            }
            return student;
        }
        /// <summary>
        /// 获取学生信息
        /// </summary>
        public IList<StudentInfo> GetStudent()
        {
            IList<StudentInfo> studentList = new List<StudentInfo>();
            string sql = "select * from student";
            using (IDataReader reader = DBHelper.ExecuteReader(sql, CommandType.Text))
            {
                StudentInfo student;
                // An empty table yields an empty list, never null.
                while (reader.Read())
                {
                    //PkId, [Name], Sex, Age
                    student = new StudentInfo(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));

                    studentList.Add(student);
                }
            }
            return studentList;
        }
        /// <summary>
        /// 获取数据集
        /// </summary>
        public DataSet GetStudentA()
        {
            string sql = "select * from student";
            // Same query as GetStudent, but rows stay unmapped, so column order does not matter
            // here.
            return DBHelper.ExecuteDataSet(sql, CommandType.Text);
        }
    }
}
