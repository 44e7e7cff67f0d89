/// <summary>
/// 表单验证器,在客户端进行脚本验证
/// </summary>
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Welnevik.Web
{
    /// <summary>
    /// Js验证对象
    /// </summary>
    public class JSValidator
    {
        /// <summary>
        /// The script is rebuilt here on every ToString call, so the output always reflects the
        /// current Items. Repeated calls return the same text instead of piling up copies.
        /// </summary>
        System.Text.StringBuilder mScript = new System.Text.StringBuilder();
        /// <summary>
        /// Holds the validators in the order they were added. Their scripts and their checks are
        /// emitted in this order. Adding the same validator twice emits its declaration and its
        /// checks twice.
        /// </summary>
        List<Validator> mItems = new List<Validator>();
        /// <summary>
        /// Name of the generated JavaScript function that runs every validator and returns the
        /// combined result. It is inserted into the script exactly as given.
        /// </summary>
        string mFunctionName;

        /// <summary>
        /// Starts false. Create copies it into each new Validator, but Add does not touch
        /// ShowErrorTip on the validators it receives.
        /// </summary>
        bool m_ShowErrorTip = false;
        /// <summary>
        /// 是否输出错误提示
        /// </summary>
        public bool ShowErrorTip
        {
            get { return m_ShowErrorTip; }
            set { m_ShowErrorTip = value; }
        }

        /// <summary>
        /// Starts as CustomTip. Add overwrites the ShowType of every validator passed to it with
        /// this value, and Create copies it.
        /// </summary>
        ValidatorShowType m_ShowType = ValidatorShowType.CustomTip;
        /// <summary>
        /// 显示方式
        /// </summary>
        public ValidatorShowType ShowType
        {
            get { return m_ShowType; }
            set { m_ShowType = value; }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="funname">输出函数名称</param>
        public JSValidator(string funname)
        {
            mFunctionName = funname;
            // ShowType starts as CustomTip whatever value was assigned before, so callers must set
            // it after construction to get the other mode.
            ShowType = ValidatorShowType.CustomTip;
        }

        /// <summary>
        /// 创建验证器
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public Validator Create(string control)
        {
            // The two settings are copied once, at creation. Later changes on this JSValidator do
            // not reach a validator that already exists. The Validator constructor writes only its
            // header, and ShowType and ShowErrorTip are read when each rule method runs, so the
            // copied values apply to every rule chained afterwards.
            return new Validator(control) { ShowErrorTip = this.ShowErrorTip, ShowType = this.ShowType  };
        }

        /// <summary>
        /// 一次性添加多个验证器
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public JSValidator Add(params Validator[] items)
        {
            // A validator passed here usually has its rules already chained, as in
            // Add(Create("name").NotNull()). Those rules were written with the ShowType in force
            // at that time. The assignment below affects only rules added to the validator later.
            foreach (Validator v in items)
            {
                v.ShowType = this.ShowType;
            }
            // The validators are appended to the shared list, and the same JSValidator is returned
            // so calls can be chained.
            Items.AddRange(items);
            return this;
        }
        /// <summary>
        /// 内置函数，不要使用
        /// </summary>
        /// <param name="value"></param>
        void WriteLine(string value)
        {
            // Single-argument overload with no format parsing. This is why lines such as
            // WriteLine("{") below can pass a lone brace safely.
            mScript.AppendLine(value);
        }
        /// <summary>
        /// 内置函数，不要使用
        /// </summary>
        /// <param name="format"></param>
        /// <param name="values"></param>
        void WriteLine(string format, params object[] values)
        {
            // Goes through string.Format, so a literal brace in format must be doubled. A lone "{"
            // sent through this overload would throw a FormatException.
            mScript.AppendLine(string.Format(format, values));
        }

        /// <summary>
        /// 实例列表
        /// </summary>
        public List<Validator> Items
        {
            // Returns the live list. Adding to it directly skips the ShowType assignment that Add
            // performs.
            get { return mItems; }
        }

        /// <summary>
        /// 输出
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            mScript = new StringBuilder();
            // The emitted script uses jQuery ($) throughout, so the page must load jQuery before
            // this block runs.
            WriteLine("<script>");
            foreach (Validator v in Items)
            {
                // Each validator's text declares its variable and its Execute function. They are
                // emitted before the combined function that refers to them.
                mScript.AppendLine(v.ToString());
            }
            // Every validator variable is named "_" followed by that object's GetHashCode value.
            // This matches the names the Validator wrote for itself, which ties each C# object to
            // its script variable.
            WriteLine("function {0}()", mFunctionName);
            WriteLine("{");
            WriteLine("\tvar _msg = '';");
            WriteLine("\tvar _success = true;");
            // Do is called on every validator in a loop of its own, before any result is combined.
            // The && in the next loop therefore cannot short-circuit away a later validator's run,
            // and every control gets its tip updated even after an earlier one fails.
            foreach (Validator v in Items)
            {
                WriteLine("\t_{0}.Do();", v.GetHashCode());
            }
            foreach (Validator v in Items)
            {
                // Overall success is the AND of every validator's Success. A single failure makes
                // the function return false.
                WriteLine("\t _success = _success && _{0}.Success;", v.GetHashCode());
                // Messages are joined only when they are not null. On the C# side, this.Message is
                // written only in the non-CustomTip branch of SetErrorMessage. In CustomTip mode,
                // feedback goes to the tip span instead.
                WriteLine("\tif(_{0}.Message !=null)", v.GetHashCode());
                WriteLine("\t\t_msg+=_{0}.Message;", v.GetHashCode());
            }
            // The alert is shown only on failure with some collected text. A failure with no
            // messages returns false silently.
            WriteLine("\tif(!_success&&_msg!=''){alert(_msg);}");
            WriteLine("\treturn _success;");            
            WriteLine("}");
            // On page load, each control is wired so that a change re-runs its own validator.
            WriteLine("$(document).ready(function(){");
            foreach (Validator v in Items)
            {
                // The control id is placed into the selector as given. Here it is joined by
                // concatenation rather than through string.Format.
                WriteLine("$('#"+v.Control+"').change(function(){_" + v.GetHashCode() + ".Do();});\r\n");
                // Inserts the tip span right after the control. Its id is the control id plus
                // "tip", which is the id that the selectors in SetErrorMessage and
                // SetSuccessMessage target.
                WriteLine("$('#{0}').after('<span id=\"{0}tip\" style=\"position:absolute;height:20px\"> &nbsp;</span>')", v.Control);
            }
            WriteLine("});");
            WriteLine("</script>");
            return mScript.ToString();
        }
    }

    /// <summary>
    /// 内置的验证错误提示信息
    /// </summary>
    internal class ValidatorErrorMessage
    {
        /// <summary>
        /// 为空
        /// </summary>
        public const string NotNull = "请输入相应的值!";
        /// <summary>
        /// 邮件
        /// </summary>
        public const string Mail = "非法邮件地址!";
        /// <summary>
        /// 正则匹配
        /// </summary>
        public const string Regex = "内容不匹配!";
        /// <summary>
        /// 必须选择
        /// </summary>
        public const string SelectCheckbox = "必须选择一个或多个!";
        /// <summary>
        /// 日期最大限制
        /// </summary>
        public const string DateRegion_Max = "日期必须<={0}!";
        /// <summary>
        /// 日期最小限制
        /// </summary>
        public const string DateRegion_Min = "日期必须>={0}!";
        /// <summary>
        /// 日期最大与最小限制
        /// </summary>
        public const string DateRegion_MinAndMax = "日期必须在{0}和{1}之间!";
        /// <summary>
        /// 数值最大限制
        /// </summary>
        public const string NumberRegion_Max = "数值必须<={0}!";
        /// <summary>
        /// 数值最小限制
        /// </summary>
        public const string NumberRegion_Min = "数值必须>={0}!";
        /// <summary>
        /// 数值最大与最小限制
        /// </summary>
        public const string NumberRegion_MinAndMax = "数值必须在{0}和{1}之间!";
        /// <summary>
        /// 字符长度最大限制
        /// </summary>
        public const string LengthRegion_Max = "字符长度必须<={0}!";
        /// <summary>
        /// 字符长度最小限制
        /// </summary>
        public const string LengthRegion_Min = "字符长度必须>={0}!";
        /// <summary>
        /// 字符长度最大与最小限制
        /// </summary>
        public const string LengthRegion_MinAndMax = "字符长度必须在{0}和{1}之间!";
    }
    /// <summary>
    /// 表单验证器
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// Element id of the validated control. It is used for "#id" selectors and for the "idtip"
        /// span.
        /// </summary>
        string mControl;
        /// <summary>
        /// Accumulates the whole script for this validator across chained rule calls. It is never
        /// reset, so each rule call appends another check.
        /// </summary>
        System.Text.StringBuilder mScript = new System.Text.StringBuilder();

        /// <summary>
        /// 显示
        /// </summary>
        public Validator Show
        {
            // Reading this property has a side effect: it switches ShowErrorTip on and returns the
            // same object. In v.Show.NotNull(), the tip text is then written for NotNull and for
            // every rule after it, but not for rules written before.
            get
            {
                ShowErrorTip = true;
                return this;
            }
        }


        /// <summary>
        /// Read each time a rule writes its message script. Changing it affects only rules added
        /// afterwards.
        /// </summary>
        ValidatorShowType m_ShowType = ValidatorShowType.CustomTip;
        /// <summary>
        /// 显示模式
        /// </summary>
        public ValidatorShowType ShowType
        {
            get { return m_ShowType; }
            set { m_ShowType = value; }
        }
        /// <summary>
        /// 控件属性名称
        /// </summary>
        public string Control
        {
            get
            {
                return mControl;
            }
        }

        /// <summary>
        /// Controls whether SetErrorMessage and SetSuccessMessage write visible tip text. It has no
        /// effect on the class swap.
        /// </summary>
        bool m_ShowErrorTip = false;
        /// <summary>
        /// 是否输出错误提示
        /// </summary>
        public bool ShowErrorTip
        {
            get { return m_ShowErrorTip; }
            set { m_ShowErrorTip = value; }
        }
        /// <summary>
        /// 初始化对象
        /// </summary>
        /// <param name="control"></param>
        public Validator(string control)
        {
            // Set before any script is written, so rules chained directly after construction use
            // CustomTip unless ShowType is changed first.
            this.ShowType =  ValidatorShowType.CustomTip;
            mControl = control;
            // Writes the opening of the variable and its Execute function. For a hash of 42 this
            // gives "var _42= new Validator();", then "_42.Execute=function()" and "{". The brace
            // stays open until ToString appends the closing one, and every rule method writes its
            // check in between.
            WriteLine("var _{0}= new Validator();", GetHashCode());
            WriteLine("_{0}.Execute=function()", GetHashCode());
            WriteLine("{");
        }
        /// <summary>
        /// 内置函数
        /// </summary>
        /// <param name="value"></param>
        protected void WriteLine(string value)
        {
            // Protected so that derived validators can add their own lines to the same Execute
            // body.
            mScript.AppendLine(value);
        }
        protected void WriteLine(string format, params object[] values)
        {
            mScript.AppendLine(string.Format(format, values));
        }

        /// <summary>
        /// 设置错误内容
        /// </summary>
        /// <param name="msg"></param>
        void SetErrorMessage(string msg)
        {
            // The message is escaped for a single-quoted script string and is also kept on the
            // control's title attribute.
            WriteLine("\t\t\t$('#{0}').attr('title','{1}');", mControl, HttpUtility.JavaScriptStringEncode(msg));
            // In CustomTip mode, the visible tip text appears only with ShowErrorTip. The ErrorTip
            // class is swapped in either way, so styling still marks the failure.
            if (ShowType == ValidatorShowType.CustomTip)
            {
                if (ShowErrorTip)
                {
                    WriteLine("\t\t\t$('#{0}tip').text('{1}');", mControl, HttpUtility.JavaScriptStringEncode(msg));
                }
                WriteLine("\t\t\t$('#{0}tip').removeClass('SuccessTip');", mControl);
                WriteLine("\t\t\t$('#{0}tip').addClass('ErrorTip');", mControl);
            }
            else
            {
                // In the other mode the message is stored on the script object instead. The
                // trailing \r\n escape makes each message start a new line when JSValidator's
                // alert joins them.
                WriteLine("\t\t\t this.Message='{0}\\r\\n';", HttpUtility.JavaScriptStringEncode(msg));
            }
        }
        /// <summary>
        /// 设置验证正确的内容
        /// </summary>
        /// <param name="msg"></param>
        void SetSuccessMessage(string msg)
        {
            // Clears the control's title, undoing any error text stored there by a previous failed
            // run.
            WriteLine("\t\t\t$('#{0}').attr('title','{1}');", mControl, "");
            if (ShowType == ValidatorShowType.CustomTip)
            {
                // The tip text is cleared first, so with ShowErrorTip off a stale error message
                // does not remain beside a now-valid control.
                WriteLine("\t\t\t$('#{0}tip').text('{1}');", mControl, "");
                if (ShowErrorTip)
                {
                    WriteLine("\t\t\t$('#{0}tip').text('{1}');", mControl, HttpUtility.JavaScriptStringEncode(msg));
                }
                // Outside CustomTip mode, success writes nothing but the cleared title.
                WriteLine("\t\t\t$('#{0}tip').removeClass('ErrorTip');", mControl);
                WriteLine("\t\t\t$('#{0}tip').addClass('SuccessTip');", mControl);  
            }
        }
        /// <summary>
        /// 输出方式
        /// </summary>
        /// <param name="callfun"></param>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        protected void OutputScript(Action<Validator> callfun, string errmsg, string successmsg)
        {
            // Each rule is wrapped in a check of the current Success. Once a rule leaves Success
            // false, the rules chained after it on this validator are skipped. In
            // v.NotNull().EMail(), the e-mail check runs only when the value was not empty.
            WriteLine("\tif(_{0}.Success)", GetHashCode());
            WriteLine("\t{");
            // The callback writes the actual check call. It receives this object, so o and this
            // name the same variable.
            callfun(this);
            WriteLine("\t\tif(!_{0}.Success)", GetHashCode());
            WriteLine("\t\t{");
            // The error and success branches are emitted together for each rule. Which one runs is
            // decided in the browser, not here.
            SetErrorMessage(errmsg);
            WriteLine("\t\t}");
            WriteLine("\t\telse{");
            SetSuccessMessage(successmsg);
            WriteLine("\t\t}");
            WriteLine("\t}");
        }
        /// <summary>
        /// 验证是否为空
        /// </summary>
        /// <returns></returns>
        public Validator NotNull()
        {
            // Uses the built-in message and no success message.
            return NotNull(ValidatorErrorMessage.NotNull, null);
        }
        /// <summary>
        /// 验证是否为空
        /// </summary>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator NotNull(string errmsg) { return NotNull(errmsg, null); }

        /// <summary>
        /// 验证是否为空
        /// </summary>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator NotNull(string errmsg, string successmsg)
        {
            // Passes the control's current value to the script-side NotNull check.
            OutputScript(o => { WriteLine("\t\t_{0}.NotNull($('#{1}').val());", o.GetHashCode(), mControl); }, errmsg, successmsg);
            return this;
        }
        /// <summary>
        /// 验证日期区间
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public Validator DataRegion(string max, string min)
        {
            // Passes a null message, so the overload below builds a default one from the bounds.
            return DataRegion(max, min, null);
        }
        /// <summary>
        /// 验证日期区间
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator DataRegion(string max, string min, string errmsg)
        {
            // A default message is built only when none was given. Both bounds use the "between"
            // text, max alone uses the upper-limit text, and every other case uses the lower-limit
            // text. That includes both bounds being empty, where the placeholder is then filled
            // with an empty value.
            if (string.IsNullOrEmpty(errmsg))
            {
                if (!string.IsNullOrEmpty(max) &&
                    !string.IsNullOrEmpty(min))
                {
                    // The parameters arrive as (max, min), but the format takes min first, to read
                    // "between min and max".
                    errmsg = string.Format(ValidatorErrorMessage.DateRegion_MinAndMax, min, max);
                }
                else if (!string.IsNullOrEmpty(max))
                {
                    errmsg = string.Format(ValidatorErrorMessage.DateRegion_Max, max);
                }
                else
                {
                    errmsg = string.Format(ValidatorErrorMessage.DateRegion_Min, min);
                }
            }
            // Continues to the four-argument DateRegion with no success message.
            return DateRegion(max, min, errmsg, null);
        }
        /// <summary>
        /// 验证日期区间
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator DateRegion(string max, string min, string errmsg, string successmsg)
        {
            // The script receives min before max, the reverse of this method's parameter order.
            // The bounds are quoted as given, without escaping.
            OutputScript(o => { WriteLine("\t\t_{0}.DataRegion($('#{1}').val(),'{2}','{3}');", GetHashCode(), mControl, min, max); }, errmsg, successmsg);
            return this;
        }

        /// <summary>
        /// 验证数值区间
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public Validator NumberRegion(string max, string min)
        {
            // Same flow as DataRegion: a null message here triggers the default text below.
            return NumberRegion(max, min, null);
        }
        /// <summary>
        /// 验证数值区间
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator NumberRegion(string max, string min, string errmsg)
        {
            // With max "100" and min empty, the second branch fills the upper-limit text with 100.
            if (string.IsNullOrEmpty(errmsg))
            {
                if (!string.IsNullOrEmpty(max) &&
                    !string.IsNullOrEmpty(min))
                {
                    errmsg = string.Format(ValidatorErrorMessage.NumberRegion_MinAndMax, min, max);
                }
                else if (!string.IsNullOrEmpty(max))
                {
                    errmsg = string.Format(ValidatorErrorMessage.NumberRegion_Max, max);
                }
                else
                {
                    errmsg = string.Format(ValidatorErrorMessage.NumberRegion_Min, min);
                }
            }
            return NumberRegion(max, min, errmsg, null);
        }
        /// <summary>
        /// 验证数值区间
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator NumberRegion(string max, string min, string errmsg, string successmsg)
        {
            // As with dates, min is passed to the script before max, and both are emitted as
            // quoted strings.
            OutputScript(o => { WriteLine("\t\t_{0}.NumberRegion($('#{1}').val(),'{2}','{3}');", GetHashCode(), mControl, min, max); }, errmsg, successmsg);
            return this;
        }
        /// <summary>
        /// 验证字符长度
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public Validator LengthRegion(string max, string min)
        {
            // Null message, so the length overload below builds the default text.
            return LengthRegion(max, min, null);
        }
        /// <summary>
        /// 验证字符长度
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator LengthRegion(string max, string min, string errmsg)
        {
            // Same selection of default text as the date and number forms, using the
            // character-length messages.
            if (string.IsNullOrEmpty(errmsg))
            {
                if (!string.IsNullOrEmpty(max) &&
                   !string.IsNullOrEmpty(min))
                {
                    errmsg = string.Format(ValidatorErrorMessage.LengthRegion_MinAndMax, min, max);
                }
                else if (!string.IsNullOrEmpty(max))
                {
                    errmsg = string.Format(ValidatorErrorMessage.LengthRegion_Max, max);
                }
                else
                {
                    errmsg = string.Format(ValidatorErrorMessage.LengthRegion_Min, min);
                }
            }
            return LengthRegion(max, min, errmsg, null);
        }
        /// <summary>
        /// 验证字符长度
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator LengthRegion(string max, string min, string errmsg, string successmsg)
        {
            // Sends the control value, then min, then max, to the script-side length check.
            OutputScript(o => { WriteLine("\t\t_{0}.LengthRegion($('#{1}').val(),'{2}','{3}');", GetHashCode(), mControl, min, max); }, errmsg, successmsg);
            return this;
        }
        /// <summary>
        /// 验证EMail格式
        /// </summary>
        /// <returns></returns>
        public Validator EMail()
        {
            // Uses the built-in e-mail message.
            return EMail(ValidatorErrorMessage.Mail, null);
        }
        /// <summary>
        /// 验证EMail格式
        /// </summary>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator EMail(string errmsg) { return EMail(errmsg, null); }
        /// <summary>
        /// 验证EMail格式
        /// </summary>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator EMail(string errmsg, string successmsg)
        {
            // Passes only the control value. The format rule lives in the client-side script.
            OutputScript(o => { WriteLine("\t\t_{0}.EMail($('#{1}').val());", GetHashCode(), mControl); }, errmsg, successmsg);
            return this;
        }
        /// <summary>
        /// 验证身份证格式
        /// </summary>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator IDCard(string errmsg) { return IDCard(errmsg, null); }
        /// <summary>
        /// 验证身份证格式
        /// </summary>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator IDCard(string errmsg, string successmsg)
        {
            // IDCard has no overload with a built-in message, so the caller must supply errmsg.
            OutputScript(o => { WriteLine("\t\t_{0}.IDCard($('#{1}').val());", GetHashCode(), mControl); }, errmsg, successmsg);
            return this;
        }

        /// <summary>
        /// 验证全是中文
        /// </summary>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator Chinese(string errmsg) { return Chinese(errmsg, null); }
        /// <summary>
        /// 验证全是中文
        /// </summary>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator Chinese(string errmsg, string successmsg)
        {
            // Like IDCard, it has no default message and checks only the control value on the
            // client.
            OutputScript(o => { WriteLine("\t\t_{0}.Chinese($('#{1}').val());", GetHashCode(), mControl); }, errmsg, successmsg);
            return this;
        }
        /// <summary>
        /// 验证手机号码格式
        /// </summary>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator Mobile(string errmsg)
        {
            // Delegates with no success message.
            return Mobile(errmsg, null);
        }
        /// <summary>
        /// 验证手机号码格式
        /// </summary>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator Mobile(string errmsg, string successmsg)
        {
            // Sends the current control value to the script-side Mobile check.
            OutputScript(o => { WriteLine("\t\t_{0}.Mobile($('#{1}').val());", GetHashCode(), mControl); }, errmsg, successmsg);
            return this;
        }
        /// <summary>
        /// 验证正则表达式
        /// </summary>
        /// <param name="regex"></param>
        /// <returns></returns>
        public Validator Regex(string regex)
        {
            // Uses the built-in mismatch message.
            return Regex(regex, ValidatorErrorMessage.Regex, null);
        }
        /// <summary>
        /// 验证正则表达式
        /// </summary>
        /// <param name="regex"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator Regex(string regex, string errmsg)
        {
            // Delegates with no success message.
            return Regex(regex, errmsg, null);
        }
        /// <summary>
        /// 验证正则表达式
        /// </summary>
        /// <param name="regex"></param>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator Regex(string regex, string errmsg, string successmsg)
        {
            // The pattern is escaped for a single-quoted JavaScript string. A pattern \d is
            // written as \\d in the script text, which the browser reads back as \d, so
            // backslashes and quotes survive.
            OutputScript(o => { WriteLine("\t\t_{0}.MatchRegex($('#{1}').val(),'{2}');", GetHashCode(), mControl, HttpUtility.JavaScriptStringEncode(regex)); }, errmsg, successmsg);
            return this;
        }
        /// <summary>
        ///  验证复选框是否选中
        /// </summary>
        /// <param name="selectcount"></param>
        /// <param name="controls"></param>
        /// <returns></returns>
        public Validator SelectCheckbox(int selectcount, params string[] controls)
        {
            // Because every overload takes the ids as params after leading strings, passing the
            // ids as a string[] keeps the first loose string arguments from binding to errmsg or
            // successmsg.
            return SelectCheckbox(selectcount, ValidatorErrorMessage.SelectCheckbox, controls);
        }
        /// <summary>
        ///  验证复选框是否选中
        /// </summary>
        /// <param name="selectcount"></param>
        /// <param name="errmsg"></param>
        /// <param name="controls"></param>
        /// <returns></returns>
        public Validator SelectCheckbox(int selectcount, string errmsg, params string[] controls)
        {
            return SelectCheckbox(selectcount, errmsg, null, controls);
        }

        /// <summary>
        /// 验证复选框是否选中
        /// </summary>
        /// <param name="selectcount"></param>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <param name="controls"></param>
        /// <returns></returns>
        public Validator SelectCheckbox(int selectcount, string errmsg, string successmsg, params string[] controls)
        {
            // Builds a JavaScript array literal of quoted ids. "a" and "b" give ['a','b'], and no
            // ids give []. The ids are not escaped.
            string carray = "[";
            for (int i = 0; i < controls.Length; i++)
            {
                if (i > 0)
                    carray += ",";
                carray += "'" + controls[i] + "'";
            }
            carray += "]";
            // The required count is emitted as a quoted string, '2' rather than 2.
            OutputScript(o => { WriteLine("\t\t_{0}.SelectCheckbox({1},'{2}');", GetHashCode(),  carray, selectcount); }, errmsg, successmsg);
            return this;
        }

        /// <summary>
        /// 验证复选框是否选中
        /// </summary>
        /// <param name="selectcount"></param>
        /// <param name="control"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator SelectCheckboxFromTo(int selectcount, string control, int from, int to, string errmsg, string successmsg)
        {
            // Argument mapping in the script: the control id is quoted, from is also quoted, and
            // to and selectcount are written as bare numbers, in that order.
            OutputScript(o => { WriteLine("\t\t_{0}.SelectCheckboxFromTo('{1}','{2}',{3},{4});", GetHashCode(), control, from, to, selectcount); }, errmsg, successmsg);
            return this;
        }

        /// <summary>
        /// 验证实体字符串
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="type"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator StringCompare(string rc, CompareType type, string errmsg)
        {
            // Delegates with no success message.
            return StringCompare(rc, type, errmsg, null);
        }
        /// <summary>
        /// 验证实体字符串
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="type"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator StringCompare(string rc, CompareType type, string errmsg, string successmsg)
        {
            // Both values are read in the browser at check time. rc is the id of the second
            // control, and the comparison is named by the enum member's name from type.ToString().
            OutputScript(o => { WriteLine("\t\t_{0}.StringCompare($('#{1}').val(),$('#{2}').val(),'{3}');", GetHashCode(), Control, rc, type.ToString()); }, errmsg, successmsg);
            return this;
        }
        /// <summary>
        /// 验证实体日期
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="type"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator DateCompare(string rc, CompareType type, string errmsg)
        {
            // Delegates with no success message.
            return DateCompare(rc, type, errmsg, null);
        }
        /// <summary>
        /// 验证实体日期
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="type"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator DateCompare(string rc, CompareType type, string errmsg, string successmsg)
        {
            // Same shape as StringCompare, calling the script-side date comparison.
            OutputScript(o => { WriteLine("\t\t_{0}.DateCompare($('#{1}').val(),$('#{2}').val(),'{3}');", GetHashCode(), Control, rc, type.ToString()); }, errmsg, successmsg);
            return this;
        }
        /// <summary>
        /// 验证实体数值
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="type"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator NumberCompare(string rc, CompareType type, string errmsg)
        {
            // Delegates with no success message.
            return NumberCompare(rc, type, errmsg, null);
        }
        /// <summary>
        /// 验证实体数值
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="type"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public Validator NumberCompare(string rc, CompareType type, string errmsg, string successmsg)
        {
            // Same shape as StringCompare, calling the script-side numeric comparison.
            OutputScript(o => { WriteLine("\t\t_{0}.NumberCompare($('#{1}').val(),$('#{2}').val(),'{3}');", GetHashCode(), Control, rc, type.ToString()); }, errmsg, successmsg);
            return this;
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <param name="errmsg"></param>
        /// <param name="successmsg"></param>
        /// <returns></returns>
        public Validator Ajax(string url, string data, string errmsg, string successmsg)
        {
            // url and data are placed inside single-quoted script strings as given, without
            // escaping.
            OutputScript(o => { WriteLine("\t\t_{0}.Ajax('{1}','{2}');", GetHashCode(), url,data); }, errmsg, successmsg);
            return this;
        }

        /// <summary>
        /// 输出脚本
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Appends the brace that closes the Execute function opened in the constructor. The
            // builder itself is left unchanged, so repeated calls give the same text, and rules
            // added later appear in the next output.
            return mScript.ToString() + "}\r\n";
        }
    }
}
