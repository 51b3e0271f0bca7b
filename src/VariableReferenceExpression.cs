/*
 * References a named variable whose value is read from the expression's workflow context at
 * evaluation time. TryCreate accepts only tokens of the form $(Name) whose name FileSynchronizer
 * or FileWorkflowContext recognizes, so an unknown name fails when the expression is parsed.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.XPath;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;


namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    public class VariableReferenceExpression : ExpressionBase, IExpression
    {
        /// <summary>
        /// Shared by every instance and exposed as a mutable list; TryCreate does not consult it.
        /// </summary>
        private static readonly IList<string> _validVariableNames = new List<string>();

        private string _variable;


        public VariableReferenceExpression()
        {
        }

        public VariableReferenceExpression(IExpression parent) : base(parent) { }

        public VariableReferenceExpression(string variable)
        {
            this.Variable = variable;
        }

          public override object Value
          {
              get 
              {
                  // Without a context, the reference evaluates to null, which binary operators
                  // then handle by their null rules.
                  if (this.Context != null)
                  {
                      return this.Context.GetVariableValue(this.Variable);
                  }

                  return null;
              }
          }


        public string Variable
        {
            get { return _variable; }
            set { _variable = value; }
        }


          public static IList<string> ValidVariableNames
          {
              get
              {
                  return _validVariableNames;
              }
          }



          public static VariableReferenceExpression TryCreate(string token)
        {
            // The shortest accepted token is $(X), so anything under four characters, including a
            // bare $(), is rejected.
            if (token.Length < 4)
            {
                return null;
            }

            if (token[0] != '$' || token[1] != '(' || token[token.Length-1] != ')')
            {
                return null;
            }

            // Drops the leading $( and the trailing ), so $(Name), with length 7, gives
            // Substring(2, 4), which is Name.
            string variableName = token.Substring(2, token.Length - 3);

            if (FileSynchronizer.CheckVariableExists(variableName) == false && 
                FileWorkflowContext.CheckVariableExists(variableName) == false)
            {
                return null;
            }
            else
            {
                return new VariableReferenceExpression(variableName);
            }
        }
    }
}
