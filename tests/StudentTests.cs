/*
 * Checks BLL.Student and DBHelper against a live database that may already hold rows, so each test
 * inserts its own student under a fresh GUID name and finds it by key or name, never by row count.
 * Each read path must return the values just inserted.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using DBUtility;
using Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs against the MariaDB that db/start.sh starts; the table may already hold rows.
    /// </summary>
    public class StudentTests
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, so no test shares this object with
        /// another.
        /// </summary>
        private readonly BLL.Student bll = new BLL.Student();

        private static string UniqueName()
        {
            // Format N yields 32 hex digits without hyphens, which fits the size-50 name parameter
            // and matches only this test's row.
            return Guid.NewGuid().ToString("N");
        }

        private StudentInfo InsertNew()
        {
            // PkId 0 marks a new student for Insert; sex and age are fixed so tests can assert
            // them literally.
            StudentInfo student = new StudentInfo(0, UniqueName(), "Female", 21);
            bll.Insert(student);
            return student;
        }

        [Fact]
        public void Insert_SetsNewKey_ThatGetStudentByPkIdReadsBack()
        {
            StudentInfo student = InsertNew();

            Assert.True(student.PkId > 0);
            StudentInfo found = bll.GetStudentByPkId(student.PkId);
            Assert.Equal(student.PkId, found.PkId);
            Assert.Equal(student.Name, found.Name);
            Assert.Equal("Female", found.Sex);
            Assert.Equal(21, found.Age);
        }

        [Fact]
        public void GetStudentByPkId_MissingKey_ReturnsEmptyStudentInfo()
        {
            StudentInfo found = bll.GetStudentByPkId(-1);

            Assert.NotNull(found);
            Assert.Equal(0, found.PkId);
        }

        [Fact]
        public void GetStudent_ListsInsertedStudents()
        {
            StudentInfo student = InsertNew();

            // Single finds this row among older ones and fails if the key matches none or several.
            StudentInfo listed = bll.GetStudent().Single(s => s.PkId == student.PkId);
            Assert.Equal(student.Name, listed.Name);
            Assert.Equal("Female", listed.Sex);
            Assert.Equal(21, listed.Age);
        }

        [Fact]
        public void GetStudentA_FirstTableHoldsInsertedRows()
        {
            StudentInfo student = InsertNew();

            DataRow row = bll.GetStudentA().Tables[0].Rows.Cast<DataRow>().Single(r => (int)r["PkId"] == student.PkId);
            Assert.Equal(student.Name, row["Name"]);
            // Assert.Equal compares as object here, so it passes only if Age comes back boxed as
            // Int32.
            Assert.Equal(21, row["Age"]);
        }

        [Fact]
        public void DBHelper_RunsSqlTextWithParameters_AndReadsRowsBack()
        {
            string name = UniqueName();
            DBHelper.RunProc("insert into student (Name, Sex, Age) values (@name, @sex, @age)", new DbParameter[] {
                DBHelper.MakeInParam("@name", DbType.String, 50, name),
                DBHelper.MakeInParam("@sex", DbType.String, 50, "Male"),
                DBHelper.MakeInParam("@age", DbType.Int32, 4, 30) }, CommandType.Text);

            string sql = "select Sex, Age from student where Name = @name";
            DbParameter[] byName = { DBHelper.MakeInParam("@name", DbType.String, 50, name) };
            using (IDataReader reader = DBHelper.ExecuteReader(sql, byName, CommandType.Text))
            {
                Assert.True(reader.Read());
                Assert.Equal("Male", reader.GetString(0));
                Assert.Equal(30, reader.GetInt32(1));
            }
            DataSet dataSet = DBHelper.ExecuteDataSet(sql, byName, CommandType.Text);
            Assert.Equal(30, dataSet.Tables[0].Rows.Cast<DataRow>().Single()["Age"]);
        }

        [Fact]
        public void Insert_WithKeyOtherThanZero_RunsNothing()
        {
            // A nonzero key must make Insert do nothing: the key stays 5 and no row carries this
            // name.
            StudentInfo student = new StudentInfo(5, UniqueName(), "Male", 22);

            bll.Insert(student);

            Assert.Equal(5, student.PkId);
            Assert.DoesNotContain(bll.GetStudent(), s => s.Name == student.Name);
        }

        [Fact]
        public void MakeParam_SetsPositiveSizeOnly_AndKeepsOutputValueGiven()
        {
            Assert.Equal(50, DBHelper.MakeInParam("@name", DbType.String, 50, "x").Size);
            // Size 0 is left unset, so Size reads back 0.
            Assert.Equal(0, DBHelper.MakeInParam("@name", DbType.String, 0, "x").Size);

            DbParameter output = DBHelper.MakeOutParam("@pkId", DbType.Int32, 4, 7);
            Assert.Equal(ParameterDirection.Output, output.Direction);
            // The given value is stored even for an Output parameter, so 7 reads back before any
            // command runs.
            Assert.Equal(7, output.Value);
        }
    }
}
