/*
 * Runs SQL text or stored procedures against one shared Enterprise Library Database object and
 * builds the provider-specific parameters those calls take. Each public Run/Execute overload
 * without a parameter array forwards null to its parameterized twin. The twin builds a command
 * through CreateCommand, executes it, then clears the command's parameter list. Callers make
 * parameters with MakeInParam or MakeOutParam first, pass them as an array, and can read output
 * values from those same objects once the call returns.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DBUtility
{
    /// <summary>
    /// 数据访问类
    /// </summary>
    public abstract class DBHelper
    {
        /// <summary>
        /// Created once, when the class is first used, from the default database in the
        /// application's Enterprise Library configuration; every method here shares it and its
        /// provider factory.
        /// </summary>
        private static readonly Database db = DatabaseFactory.CreateDatabase();//初始化Database对象
        #region 无返回值, 无参数，无查询
        #region EnterpriseLibrary

         /// <summary>
        /// 运行不带参数且无返回值的SP
        /// </summary>
        /// <param name="procName">SP名称</param>
        /// <param name="commandType">SQL语句，存贮过程</param>
        public static void RunProc(string procName, CommandType commandType)
        {
            // Passing null means CreateCommand adds no parameters.
            RunProc(procName, null, commandType);

        }
        /// <summary>
        /// 运行带参数且无返回值的SP
        /// </summary>
        /// <param name="procName">SP名称</param>
        /// <param name="param">参数数组</param>
        /// <param name="commandType">SQL语句，存贮过程</param>
        public static void RunProc(string procName, DbParameter[] param, CommandType commandType)
        {
            // The using block disposes the command even when execution throws.
            using (DbCommand dbCommand = CreateCommand(procName, param,commandType))
            {
                db.ExecuteNonQuery(dbCommand);
                // Detaches the caller's parameter objects from this command so the same objects
                // can be added to another command; their output values stay readable on them.
                dbCommand.Parameters.Clear();

            }

        }

        #endregion
        #endregion

        #region 返回datareader
        /// <summary>
        /// 运行不带参数的SP并返回datareader
        /// </summary>
        /// <param name="procName">SP名称</param>
        /// <param name="commandType">SQL语句，存贮过程</param>
        /// <returns>information for the results returned</returns>
        public static IDataReader ExecuteReader(string procName, CommandType commandType)
        {
           // Forwards null so the command runs with no parameters, as in the other parameterless
           // overloads.
           return ExecuteReader(procName, null, commandType);

        }
        /// <summary>
        /// 运行带参数的SP并返回datareader
        /// </summary>
        /// <param name="procName">SP名称</param>
        /// <param name="param">参数数组</param>
        /// <param name="commandType">SQL语句，存贮过程</param>
        /// <returns>information for the results returned</returns>
        public static IDataReader ExecuteReader(string procName, DbParameter[] param, CommandType commandType)
        {
            IDataReader idr;

            using (DbCommand dbCommand = CreateCommand(procName, param,commandType))
            { 
                // The reader is obtained before the command is disposed and handed back to the
                // caller, who must close it to release the underlying connection.
                idr=db.ExecuteReader(dbCommand);
                dbCommand.Parameters.Clear();

            }
            return idr;
        }

        /// <summary>
        /// 运行不带参数的SP并返回dataset
        /// </summary>
        /// <param name="procName">SP名称</param>
        /// <param name="commandType">SQL语句，存贮过程</param>
        /// <returns>information for the results returned</returns>
        public static DataSet ExecuteDataSet(string procName, CommandType commandType)
        {
          return ExecuteDataSet(procName, null,commandType);
        }
        /// <summary>
        /// 运行带参数的SP并返回dataset
        /// </summary>
        /// <param name="procName">SP名称</param>
        /// <param name="param">参数数组</param>
        /// <param name="commandType">SQL语句，存贮过程</param>
        /// <returns>information for the results returned</returns>
        public static DataSet ExecuteDataSet(string procName, DbParameter[] param, CommandType commandType)
        {
            DataSet ds;
            using (DbCommand dbCommand = CreateCommand(procName, param,commandType))
            {
                // The DataSet is filled completely here, so it is usable after the command is
                // disposed.
                ds = db.ExecuteDataSet(dbCommand);
                dbCommand.Parameters.Clear();

            }
            return ds;

        }

       


        #endregion


       

       

        /// <summary>
        /// 创建DbCommand对象
        /// </summary>
        /// <param name="procName">SP名称</param>
        /// <param name="param">参数数组</param>
        private static DbCommand CreateCommand(string procName, DbParameter[] param, CommandType commandType)
        {
            DbCommand dbCommand;
            // Only StoredProcedure takes the stored-procedure path; Text or any other CommandType
            // value makes procName be treated as raw SQL text.
            if (commandType == CommandType.StoredProcedure)
            {
                dbCommand = db.GetStoredProcCommand(procName);
            }
            else
            {
                dbCommand = db.GetSqlStringCommand(procName);
            }


            // A null array is allowed and means no parameters; an empty array adds nothing too.
            if (param != null)
            {
                // Parameters are added in array order, which matters for providers that bind by
                // position rather than by name.
                foreach (DbParameter parameter in param)
                {
                    dbCommand.Parameters.Add(parameter);
                }
            }
            return dbCommand;
        }
       
        ///<summary>
        /// 生成一个input参数
        /// </summary>
        /// <param name="paramName">参数名</param>
        /// <param name="dbType">参数类型,DbType对象如(DbType.Int32)</param>
        /// <param name="size">参数大小</param>
        /// <param name="value">参数值</param>
        public static DbParameter MakeInParam(string paramName, DbType dbType, int size, object value)
        {
            return MakeParam(paramName, dbType, size, ParameterDirection.Input, value);
        }


        /// <summary> 
        /// 生成一个output参数 
        /// </summary> 
        /// <param name="paramName">参数名</param> 
        /// <param name="dbType">参数类型,DbType对象如(DbType.Int32)</param> 
        /// <param name="size">参数大小</param> 
        public static DbParameter MakeOutParam(string paramName, DbType dbType, int size, object value)
        {
            return MakeParam(paramName, dbType, size, ParameterDirection.Output, value);
        }

        /// <summary> 
        /// 生成参数 
        /// </summary> 
        /// <param name="paramName">参数名</param> 
        /// <param name="dbType">参数类型</param> 
        /// <param name="size">参数大小</param> 
        /// <param name="direction">参数方向</param> 
        /// <param name="value">参数值</param> 
        private static DbParameter MakeParam(string paramName, DbType dbType, int size, ParameterDirection direction, object value)
        {
            // Creating the parameter from the database's own provider factory gives the concrete
            // type that provider expects.
            DbParameter dbParam = db.DbProviderFactory.CreateParameter();
            // A size of zero or less leaves Size unset, so the provider works it out; for example,
            // size 50 with DbType.String sets Size to 50, while size 0 leaves it at its default.
            if (size > 0)
            {
                dbParam.ParameterName = paramName;
                dbParam.DbType = dbType;
                dbParam.Size = size;
            }
            else
            {
                dbParam.ParameterName = paramName;
                dbParam.DbType = dbType;
            }
            dbParam.Direction = direction;
            // Value is assigned for input parameters even when null, but an output parameter given
            // a null value keeps its default; MakeOutParam("@id", DbType.Int32, 0, null) yields an
            // Output parameter with no Size and no Value set.
            if (dbParam.Direction != ParameterDirection.Output || value != null)
            {
                dbParam.Value = value;
            }
            return dbParam;
        }


    }

}
