/*
 * Carries one student's key, name, sex and age as settable properties; a PkId of 0 marks a student
 * that Insert has not yet stored.
 */
namespace Model
{
    /// <summary>
    /// 学生信息
    /// </summary>
    public class StudentInfo
    {
        public StudentInfo()
        {
        }

        public StudentInfo(int pkId, string name, string sex, int age)
        {
            PkId = pkId;
            Name = name;
            Sex = sex;
            Age = age;
        }

        public int PkId { get; set; }

        public string Name { get; set; }

        public string Sex { get; set; }

        public int Age { get; set; }
    }
}
