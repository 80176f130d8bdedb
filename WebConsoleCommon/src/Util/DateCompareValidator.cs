/*
 * Emits a JavaScript class under Validators, named by the first format argument, that extends
 * DateCompareValidator with an empty initialize.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 比较两个Date类型的数据, 后验证的数据必须比先验证的数据的时间大
    /// </summary>
    public class DateCompareValidator : ComplexValidator
    {
        //{0}是类名
        private string multiControlValidatorString = "Validators.{0}=Class.create();Validators.{0}.prototype=Object.extend(new Validators.DateCompareValidator(),{{initialize:function(){{}}}});";


        /// <summary>
        /// 转换成javaScript代码
        /// </summary>
        /// <param name="args">可变参数，第一个参数为this.Id</param>
        /// <returns>javaScript代码</returns>
        public override string MakeToJavaScript(params object[] args)
        {
            // With no arguments string.Format throws FormatException; args d1 defines
            // Validators.d1.
            return string.Format(this.multiControlValidatorString, args);
        }
    }
}
