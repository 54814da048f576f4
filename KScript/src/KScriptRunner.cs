/*
 * Interprets a KScript program. The stream constructor reads the whole script, the ANTLR lexer and
 * parser turn it into a CommonTree, and Run passes each top-level statement to the recursive
 * Analyze. Analyze evaluates a node to a string: numbers as their text, statements as null, and
 * "break" or "continue" as markers that loops act on. It also overwrites the node's Type with INT,
 * FLOAT or STRING, so parent operators can choose int or double arithmetic. Variables live in one
 * shared Hashtable of boxed ints, doubles and strings. COMMAND nodes only queue their evaluated
 * arguments; the Extend delegate receives the queue at the start of the next Analyze call.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

namespace KScript
{
    public class KScriptRunner
    {
        /// <summary>
        /// The parameterless constructor is private, so an instance can only be made through the
        /// stream constructor, which sets up every field.
        /// </summary>
        private KScriptRunner() {}

        public KScriptRunner(FileStream stream)
        {
            // Print is the first handler in the multicast delegate. Handlers added through
            // AddExtension are appended after it, and each one receives every queued command.
            extensions = new Extend(Print);
            variables = new Hashtable();
            extendedCommands = new Queue<List<string>>();
            // The empty tree keeps grammarTree non-null until LoadFile, called next, replaces it.
            grammarTree = new CommonTree();

            LoadFile(stream);
        }

        /// <summary>
        /// Parses the script into grammarTree. Calling it again replaces the tree but keeps the
        /// existing variables and any queued commands, since nothing here clears them.
        /// </summary>
        public void LoadFile(FileStream stream)
        {
            scriptFile = stream;

            StreamReader sr = new StreamReader(scriptFile);

            // The whole stream, from its current position, is read into one string before lexing
            // starts.
            ICharStream input = new ANTLRStringStream(sr.ReadToEnd());

            KScriptLexer lexer = new KScriptLexer(input);

            CommonTokenStream tokens = new CommonTokenStream(lexer);

            KScriptParser parser = new KScriptParser(tokens);

            // program() is the grammar's start rule. The children of its tree are the top-level
            // statements that Run visits.
            grammarTree = (CommonTree)parser.program().Tree;

            // Closing the reader also closes the stream it wraps, which is the one held in
            // scriptFile.
            sr.Close();
        }

        /// <summary>
        /// Values returned by top-level statements are discarded, so a break or continue outside
        /// any loop has no effect. Variables persist across calls.
        /// </summary>
        public void Run()
        {
            // A tree with no children runs nothing.
            if (grammarTree.ChildCount > 0)
            {
                foreach (CommonTree child in grammarTree.Children)
                {
                    Analyze(child);
                }
            }
        }

        /// <summary>
        /// Dispatches on the node type through a chain of ifs. Value-producing branches return
        /// their result as text. Statement branches (IF, the loops, SWCH, COMMAND) fall through to
        /// the final return null, unless they pass a break or continue marker up.
        /// </summary>
        protected string Analyze(CommonTree tree)
        {
            // Commands queued by COMMAND nodes run when the next node is analyzed. The EOF node
            // that ends every program hands over the last one.
            while(extendedCommands.Count > 0)
            {
                // Peek comes before Dequeue, so the handlers see the command while it is still at
                // the head. If a handler throws, the command stays queued and is offered again on
                // the next Analyze call.
                extensions(extendedCommands.Peek());
                extendedCommands.Dequeue();
            }

            // Literal numbers return their token text unchanged, for example "3.50" stays "3.50".
            // Callers turn it back into a number with int.Parse or double.Parse.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.INT || tree.Type == (int)KScriptLexer.KS_TYPE.FLOAT)
                return tree.Text;

            // Drops the first and last character of the token, so a literal written with its two
            // enclosing quote marks around hi returns hi.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.STRING)
                return tree.Text.Substring(1, tree.Text.Length - 2);

            // A bare variable reference. An unknown name is created as the double 0, whereas
            // ASSIGN and the compound operators create the int 0.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.STANDALONE)
            {
                if (variables.ContainsKey(tree.Text))
                {
                    // The node is marked FLOAT whatever the variable holds, even an int or a
                    // string.
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                }
                else
                {
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    variables.Add(tree.Text, (double)0);
                }

                // A child marks a postfix step: IINC means increment, and anything else means
                // decrement. The old value is returned and the stored value is changed by one.
                if (tree.ChildCount > 0)
                {
                    if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.IINC)
                    {
                        try
                        {
                            // The try depends on the unbox on the next line. For a stored double
                            // the cast succeeds. For a stored int, double.Parse succeeds but the
                            // (double) cast throws InvalidCastException, and the catch redoes the
                            // step with int. Example: x holds int 5, so x++ returns "5" and stores
                            // int 6.
                            double value1 = double.Parse(variables[tree.Text].ToString());
                            variables[tree.Text] = (double)variables[tree.Text] + 1;
                            return value1.ToString();
                        }
                        catch(Exception e)
                        {
                            int value1 = int.Parse(variables[tree.Text].ToString());
                            variables[tree.Text] = (int)variables[tree.Text] + 1;
                            return value1.ToString();
                        }
                    }
                    else
                    {
                        try
                        {
                            // The same pattern for decrement. A stored double 2.5 returns "2.5"
                            // and stores 1.5; a stored int 2 falls to the catch, returns "2" and
                            // stores int 1.
                            double value1 = double.Parse(variables[tree.Text].ToString());
                            variables[tree.Text] = (double)variables[tree.Text] - 1;
                            return value1.ToString();
                        }
                        catch (Exception e)
                        {
                            int value1 = int.Parse(variables[tree.Text].ToString());
                            variables[tree.Text] = (int)variables[tree.Text] - 1;
                            return value1.ToString();
                        }
                    }
                }
                else
                    return variables[tree.Text].ToString();
            }

            // Child 0 is the target name and child 1 the value expression. The stored value is
            // also returned, so an assignment can serve as an operand.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.ASSIGN)
            {
                string id = tree.GetChild(0).Text;

                // The int 0 placeholder is overwritten by one of the branches below.
                if (!variables.ContainsKey(id))
                {
                    variables.Add(id, 0);
                }
				
                // Only a literal INT on the right gives an int. An expression such as 2+3 is
                // stored as the double 5.
                if (tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    int value = int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    // Retyping the ASSIGN node records the kind of value stored, for any parent
                    // that checks the node's type.
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    variables[id] = value;
                    return value.ToString();
                }
                else
                {
                    // The right side is analyzed once; text that does not parse as a number is
                    // stored as a string.
                    string right = Analyze((CommonTree)tree.GetChild(1));
                    try 
                    {
                        // Example: a string literal on the right returns its inner text,
                        // double.Parse throws FormatException, and the catch stores that text and
                        // marks the node STRING.
                        double value = double.Parse(right);
                        tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                        variables[id] = value;
                        return value.ToString();
                    }
                    catch (Exception e)
                    {
                        string value = right;
                        tree.Type = (int)KScriptLexer.KS_TYPE.STRING;
                        variables[id] = value;
                        return value;
                    }
                }
            }

            // Compound operators use int arithmetic when the right operand is an INT literal and
            // the variable holds an int. Otherwise the stored value is read as a double.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.IADD)
            {
                string id = tree.GetChild(0).Text;

                // A missing variable is created as the int 0.
                if (!variables.ContainsKey(id))
                {
                    variables.Add(id, 0);
                }

                // Example: x holds int 7. x += 2 takes the int path and stores int 9. x += 2.5
                // takes the double path and stores double 9.5. After that, even x += 1 uses
                // doubles, because x no longer holds an int.
                if (tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT && variables[id] is int)
                {
                    int value = int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    variables[id] = (int)variables[id] + value;
                    return variables[id].ToString();
                }
                else
                {
                    // Parsing the stored value's text accepts both ints and doubles. A stored
                    // string that is not numeric makes this parse throw.
                    double value = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    variables[id] = double.Parse(variables[id].ToString()) + value;
                    return variables[id].ToString();
                }
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.ISUB)
            {
                string id = tree.GetChild(0).Text;

                if (!variables.ContainsKey(id))
                {
                    variables.Add(id, 0);
                }

                if (tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT && variables[id] is int)
                {
                    // Same rule as IADD: int arithmetic only for an INT literal and an int
                    // variable. Example: x holds int 7, so x -= 2 stores int 5.
                    int value = int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    variables[id] = (int)variables[id] - value;
                    return variables[id].ToString();
                }
                else
                {
                    double value = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    variables[id] = double.Parse(variables[id].ToString()) - value;
                    return variables[id].ToString();
                }
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.IMUL)
            {
                string id = tree.GetChild(0).Text;

                if (!variables.ContainsKey(id))
                {
                    variables.Add(id, 0);
                }

                if (tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT && variables[id] is int)
                {
                    // Example: x holds int 3, so x *= 4 stores int 12. x *= 0.5 would store double
                    // 1.5.
                    int value = int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    variables[id] = (int)variables[id] * value;
                    return variables[id].ToString();
                }
                else
                {
                    double value = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    variables[id] = double.Parse(variables[id].ToString()) * value;
                    return variables[id].ToString();
                }
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.IDIV)
            {
                string id = tree.GetChild(0).Text;

                if (!variables.ContainsKey(id))
                {
                    variables.Add(id, 0);
                }

                if (tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT && variables[id] is int)
                {
                    // Int division truncates toward zero, so x holding 7 with x /= 2 stores 3. A
                    // literal 0 divisor on this path throws DivideByZeroException, while the
                    // double path below gives 3.5 or infinity.
                    int value = int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    variables[id] = (int)variables[id] / value;
                    return variables[id].ToString();
                }
                else
                {
                    double value = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    variables[id] = double.Parse(variables[id].ToString()) / value;
                    return variables[id].ToString();
                }
            }

            // A standalone increment node with the name in child 0. Unlike the postfix handling in
            // the STANDALONE branch, it returns the new value. A missing variable starts as int 0,
            // so this gives int 1.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.IINC)
            {
                string id = tree.GetChild(0).Text;

                if (!variables.ContainsKey(id))
                {
                    variables.Add(id, 0);
                }

                try
                {
                    // Unboxing a stored int as double throws InvalidCastException, and that sends
                    // ints to the catch.
                    variables[id] = (double)variables[id] + 1;
                }
                catch (Exception e)
                {
                    variables[id] = (int)variables[id] + 1;
                }

                return variables[id].ToString();
            }

            // The decrement counterpart. It returns the new value, and a missing variable ends as
            // int -1.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.IGEN)
            {
                string id = tree.GetChild(0).Text;

                if (!variables.ContainsKey(id))
                {
                    variables.Add(id, 0);
                }

                try
                {
                    variables[id] = (double)variables[id] - 1;
                }
                catch(Exception e)
                {
                    variables[id] = (int)variables[id] - 1;
                }

                return variables[id].ToString();
            }

            // A binary operator uses int arithmetic only when both children are INT literals.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.ADD)
            {
                // Child types are checked before the children are analyzed. Example: 2 + 3 takes
                // the int path and gives "5"; 2 + 3.0 uses doubles and also prints "5", but the
                // node is marked FLOAT.
                if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT && tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    // The left child is evaluated before the right, which matters when both have
                    // side effects.
                    int result = int.Parse(Analyze((CommonTree)tree.GetChild(0))) + int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    return result.ToString();
                }
                else
                {
                    double result = double.Parse(Analyze((CommonTree)tree.GetChild(0))) + double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    return result.ToString();
                }
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.SUB)
            {
                // A single child means unary minus. With an INT literal, -4 gives "-4"; with
                // anything else the value is negated as a double, so 2.5 gives "-2.5".
                if (tree.ChildCount == 1)
                {
                    if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT)
                    {
                        int result = int.Parse(Analyze((CommonTree)tree.GetChild(0)));
                        tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                        return (-result).ToString();
                    }
                    else
                    {
                        double result = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                        tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                        return (-result).ToString();
                    }
                }

                if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT && tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    int result = int.Parse(Analyze((CommonTree)tree.GetChild(0))) - int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    return result.ToString();
                }
                else
                {
                    double result = double.Parse(Analyze((CommonTree)tree.GetChild(0))) - double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    return result.ToString();
                }
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.MUL)
            {
                if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT && tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    int result = int.Parse(Analyze((CommonTree)tree.GetChild(0))) * int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    return result.ToString();
                }
                else
                {
                    double result = double.Parse(Analyze((CommonTree)tree.GetChild(0))) * double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    return result.ToString();
                }
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.DIV)
            {
                if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT && tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    // Int division truncates toward zero: 7 / 2 gives "3" and the double path for
                    // 7.0 / 2 gives "3.5". A literal 0 divisor here throws DivideByZeroException.
                    int result = int.Parse(Analyze((CommonTree)tree.GetChild(0))) / int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    return result.ToString();
                }
                else
                {
                    double result = double.Parse(Analyze((CommonTree)tree.GetChild(0))) / double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    return result.ToString();
                }
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.MOD)
            {
                if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT && tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    // The remainder takes the sign of the left operand on both paths. Example: 7 %
                    // 3 gives "1", and 5.5 % 2 gives "1.5".
                    int result = int.Parse(Analyze((CommonTree)tree.GetChild(0))) % int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    return result.ToString();
                }
                else
                {
                    double result = double.Parse(Analyze((CommonTree)tree.GetChild(0))) % double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    return result.ToString();
                }
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.POW)
            {
                if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT && tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    // Math.Pow works in doubles and the result is cast to int. Example: 2 and 10
                    // give 1024.0, which becomes "1024".
                    int result = (int)Math.Pow(int.Parse(Analyze((CommonTree)tree.GetChild(0))), int.Parse(Analyze((CommonTree)tree.GetChild(1))));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    return result.ToString();
                }
                else
                {
                    double result = Math.Pow(double.Parse(Analyze((CommonTree)tree.GetChild(0))), double.Parse(Analyze((CommonTree)tree.GetChild(1))));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    return result.ToString();
                }
            }

            // A value counts as true only when it is above zero, so a negative operand is false.
            // Both sides are evaluated before the test, so there is no short-circuit: a side
            // effect on the right happens even when the left is false.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.AND)
            {
                if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT && tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    int num1 = int.Parse(Analyze((CommonTree)tree.GetChild(0)));
                    int num2 = int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    if (num1 > 0 && num2 > 0)
                        return 1.ToString();
                    else
                        return 0.ToString();
                }
                else
                {
                    double num1 = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                    double num2 = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    if (num1 > 0 && num2 > 0)
                        return 1.ToString();
                    else
                        return 0.ToString();
                }
            }

            // Also evaluates both sides every time. Example: 0 and 3 give "1", and -2 and 0 give
            // "0".
            if (tree.Type == (int)KScriptLexer.KS_TYPE.OR)
            {
                if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT && tree.GetChild(1).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    int num1 = int.Parse(Analyze((CommonTree)tree.GetChild(0)));
                    int num2 = int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    if (num1 > 0 || num2 > 0)
                        return 1.ToString();
                    else
                        return 0.ToString();
                }
                else
                {
                    double num1 = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                    double num2 = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    if (num1 > 0 || num2 > 0)
                        return 1.ToString();
                    else
                        return 0.ToString();
                }
            }

            // Any value above zero gives "0"; zero and negatives give "1", so a NOT of -3 gives
            // "1".
            if (tree.Type == (int)KScriptLexer.KS_TYPE.NOT)
            {
                if (tree.GetChild(0).Type == (int)KScriptLexer.KS_TYPE.INT)
                {
                    int num1 = int.Parse(Analyze((CommonTree)tree.GetChild(0)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                    if (num1 > 0)
                        return 0.ToString();
                    else
                        return 1.ToString();
                }
                else
                {
                    double num1 = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                    tree.Type = (int)KScriptLexer.KS_TYPE.FLOAT;
                    if (num1 > 0)
                        return 0.ToString();
                    else
                        return 1.ToString();
                }
            }

            // Comparisons always parse both sides as doubles, and their result is only ever 1 or
            // 0. A string operand makes the parse throw.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.GT)
            {
                double num1 = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                double num2 = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                // The node is marked INT because the result is always 1 or 0.
                tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                if (num1 > num2)
                    return 1.ToString();
                else
                    return 0.ToString();
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.LT)
            {
                double num1 = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                double num2 = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                if (num1 < num2)
                    return 1.ToString();
                else
                    return 0.ToString();
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.LTE)
            {
                double num1 = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                double num2 = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                if (num1 <= num2)
                    return 1.ToString();
                else
                    return 0.ToString();
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.GTE)
            {
                double num1 = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                double num2 = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                if (num1 >= num2)
                    return 1.ToString();
                else
                    return 0.ToString();
            }

            // Two token kinds share the same not-equal test.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.NEQ || tree.Type == (int)KScriptLexer.KS_TYPE.NOTEQ)
            {
                double num1 = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                double num2 = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                if (num1 != num2)
                    return 1.ToString();
                else
                    return 0.ToString();
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.EQ)
            {
                // Both operands are parsed back from their text, so 1 and 1.0 compare equal and
                // give "1".
                double num1 = double.Parse(Analyze((CommonTree)tree.GetChild(0)));
                double num2 = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                tree.Type = (int)KScriptLexer.KS_TYPE.INT;
                if (num1 == num2)
                    return 1.ToString();
                else
                    return 0.ToString();
            }

            // Child 0 is the condition, which counts as true only above zero. The following
            // children are the then-statements. An optional final NULL node holds the
            // else-statements as its children. Values returned by statements, other than control
            // markers, are dropped, and the node itself ends up returning null.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.IF)
            {
                double bool_value = double.Parse(Analyze((CommonTree)tree.GetChild(0)));

                if (bool_value > 0)
                {
                    int num_statements = tree.ChildCount;

                    // The NULL else node is left out of the then-branch loop.
                    if (tree.GetChild(num_statements-1).Type == (int)KScriptLexer.KS_TYPE.NULL)
                    {
                        num_statements--;
                    }

                    for (int i = 1; i < num_statements; i++)
                    {
                        string control_character = Analyze((CommonTree)tree.GetChild(i));

                        // break or continue from inside either part is passed up to the
                        // enclosing loop.
                        if (control_character == "break" || control_character == "continue")
                        {
                            return control_character;
                        }
                    }
                }
                else
                {
                    // The else-statements run only when the last child is the NULL node. With no
                    // else, a false condition does nothing.
                    if (tree.GetChild(tree.ChildCount - 1).Type == (int)KScriptLexer.KS_TYPE.NULL)
                    {
                        for (int i = 0; i < tree.GetChild(tree.ChildCount - 1).ChildCount; i++)
                        {
                            string control_character = Analyze((CommonTree)tree.GetChild(tree.ChildCount - 1).GetChild(i));
                            if (control_character == "break" || control_character == "continue")
                            {
                                return control_character;
                            }
                        }
                    }
                }
            }

            // The chosen branch is parsed as a double, so a string branch throws.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.TERNARY)
            {
                // Children are the condition, the true value and the false value. Only the chosen
                // branch is analyzed, so side effects in the other branch do not happen.
                double bool_value = double.Parse(Analyze((CommonTree)tree.GetChild(0)));

                if (bool_value > 0)
                {
                    double result = double.Parse(Analyze((CommonTree)tree.GetChild(1)));
                    // Copies the type that Analyze has just set on the chosen branch. Example: a
                    // true condition with 3 and 4.5 returns "3" and marks this node INT, even
                    // though the value went through a double.
                    tree.Type = tree.GetChild(1).Type;
                    return result.ToString();
                }
                else
                {
                    double result = double.Parse(Analyze((CommonTree)tree.GetChild(2)));
                    tree.Type = tree.GetChild(2).Type;
                    return result.ToString();
                }
            }

            // A while loop. Child 0 is the condition, analyzed again before each pass, and
            // children 1 onward are the body. A "break" ends the loop, and a "continue" skips the
            // rest of the body and returns to the condition. Neither marker leaves the loop, so
            // the node returns null.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.BLK)
            {
                string control_character;

                while (double.Parse(Analyze((CommonTree)tree.GetChild(0))) > 0)
                {
                    // Reset on each pass, so an empty body cannot leave an earlier marker in
                    // place.
                    control_character = null;

                    for (int i = 1; i < tree.ChildCount; i++)
                    {
                        control_character = Analyze((CommonTree)tree.GetChild(i));
                        if (control_character == "break" || control_character == "continue")
                        {
                            break;
                        }
                    }

                    if (control_character == "break")
                    {
                        break;
                    }
                    else if (control_character == "continue")
                    {
                        continue;
                    }
                }
            }

            // Children 0 through the second to last are the body, and the last child is the
            // condition. The condition is tested after each pass, so the body runs at least once.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.DO)
            {
                string control_character;

                do
                {
                    control_character = null;

                    for (int i = 0; i < tree.ChildCount - 1; i++)
                    {
                        control_character = Analyze((CommonTree)tree.GetChild(i));
                        if (control_character == "break" || control_character == "continue")
                        {
                            break;
                        }
                    }

                    if (control_character == "break")
                    {
                        break;
                    }
                    else if (control_character == "continue")
                    {
                        // In a do-while, continue jumps to the condition test, the same as
                        // finishing the pass normally.
                        continue;
                    }
                } while (double.Parse(Analyze((CommonTree)tree.GetChild(tree.ChildCount - 1))) > 0);
            }

            // Children are the loop variable, the start, the end and then the body. Both bounds
            // are inclusive and are evaluated once, before the first pass. The grammar drops to
            // and downto, so the bounds alone pick the direction.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.FOR)
            {
                string id = tree.GetChild(0).Text;
                // Both bounds go through int.Parse, so they must evaluate to integer text. 1+2
                // works because the double 3 prints as "3", but 2.5 throws FormatException.
                int startInt = int.Parse(Analyze((CommonTree)tree.GetChild(1)));
                int endInt = int.Parse(Analyze((CommonTree)tree.GetChild(2)));

                // Counting up re-reads the counter on each pass. From 1 to 3 the body sees 1, 2
                // and 3, and the variable is left as 4.
                if (startInt < endInt)
                {
                    // The counter is stored as an int, replacing any earlier value of a variable
                    // with the same name.
                    variables[id] = startInt;
                    while (int.Parse(variables[id].ToString()) <= endInt)
                    {
                        string control_character = null;

                        // The body starts at child 3. A "continue" only ends the pass early; the
                        // counter is still stepped below.
                        for (int i = 3; i < tree.ChildCount; i++)
                        {
                            control_character = Analyze((CommonTree)tree.GetChild(i));
                            if (control_character == "break" || control_character == "continue")
                            {
                                break;
                            }
                        }

                        if (control_character == "break")
                        {
                            break;
                        }

                        variables[id] = int.Parse(variables[id].ToString()) + 1;
                    }
                }
                else
                {
                    // Equal bounds also come here. From 3 to 3 the body runs once and the variable
                    // is left as 2. From 5 to 3 the body sees 5, 4 and 3, and the variable ends as
                    // 2.
                    variables[id] = startInt;
                    // The stored value is cast straight to int here, while the upward branch
                    // parses its text instead.
                    while ((int)variables[id] >= endInt)
                    {
                        string control_character = null;

                        for (int i = 3; i < tree.ChildCount; i++)
                        {
                            control_character = Analyze((CommonTree)tree.GetChild(i));
                            if (control_character == "break" || control_character == "continue")
                            {
                                break;
                            }
                        }

                        if (control_character == "break")
                        {
                            break;
                        }

                        variables[id] = (int)variables[id] - 1;
                    }
                }
            }

            // Child 0 is the value. Each later child is either a DEF or a CASE, whose child 0 is
            // its value and whose remaining children are its statements. Every CASE equal to the
            // value runs, and a match does not stop the scan: switching on 2 with cases 2 and 2.0
            // runs both. Each case value is analyzed even after a match.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.SWCH)
            {
                double statement_value = double.Parse(Analyze((CommonTree)tree.GetChild(0)));

                int defaultIndex = -1;

                bool case_matched = false;

                for (int i = 1; i < tree.ChildCount; i++)
                {
                    CommonTree child = (CommonTree)tree.GetChild(i);

                    // Only the last DEF child is remembered. The default runs only when no case
                    // matched, and its statements start at child 0, as it has no value.
                    if (child.Type == (int)KScriptLexer.KS_TYPE.DEF)
                    {
                        defaultIndex = i;
                    }
                    else if (child.Type == (int)KScriptLexer.KS_TYPE.CASE)
                    {
                        if (statement_value == double.Parse(Analyze((CommonTree)child.GetChild(0))))
                        {
                            case_matched = true;
                            for (int j = 1; j < child.ChildCount; j++)
                            {
                                // Results of case statements are dropped, so a break or continue
                                // inside a case does not reach an enclosing loop.
                                Analyze((CommonTree)child.GetChild(j));
                            }
                        }
                    }
                }

                if (!case_matched && defaultIndex != -1)
                {
                    CommonTree defaultChild = (CommonTree)tree.GetChild(defaultIndex);
                    for (int j = 0; j < defaultChild.ChildCount; j++)
                    {
                        Analyze((CommonTree)defaultChild.GetChild(j));
                    }
                }
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.BREAK)
            {
                // The markers stop nothing by themselves; the IF, BLK, DO and FOR branches check
                // for these strings and act on them.
                return "break";
            }

            if (tree.Type == (int)KScriptLexer.KS_TYPE.CONTINUE)
            {
                return "continue";
            }

            // Child 0 holds the command name as raw token text. The arguments are evaluated now,
            // so they capture the values they have at this point.
            if (tree.Type == (int)KScriptLexer.KS_TYPE.COMMAND)
            {
                List<string> command = new List<string>();
                command.Add(tree.GetChild(0).Text);

                for (int i = 1; i < tree.ChildCount; i++)
                {
                    // In each argument, the two characters backslash and n become a real newline
                    // character.
                    command.Add(Analyze((CommonTree)tree.GetChild(i)).Replace("\\n", "\n"));
                }

                // Nothing runs here. The queue is drained at the top of the next Analyze call.
                extendedCommands.Enqueue(command);
            }

            return null;
        }

        /// <summary>
        /// The built-in handler. It ignores every command not named "print". It writes the
        /// arguments with no separator and then a newline, so print with "a" and 1 writes a1
        /// followed by a newline.
        /// </summary>
        protected void Print(List<string> args)
        {
            if (args[0] == "print")
            {
                for (int i = 1; i < args.Count; i++)
                {
                    System.Console.Write(args[i]);
                }
                System.Console.Write("\n");
            }
        }

        public void AddExtension(Extend newExtension)
        {
            // Handlers combined with += run in the order they were added, after Print. Each
            // receives every queued command, including print ones. A handler that throws stops the
            // later handlers for that command.
            extensions += newExtension;
        }

        /// <summary>
        /// The stream most recently passed to LoadFile.
        /// </summary>
        protected FileStream scriptFile;
        /// <summary>
        /// Maps variable names to boxed int, double or string values. The runtime type of a value
        /// decides whether the compound operators use int arithmetic.
        /// </summary>
        public Hashtable variables;
        /// <summary>
        /// Each entry is a command name followed by its evaluated arguments, waiting for the next
        /// Analyze call.
        /// </summary>
        public Queue<List<string>> extendedCommands;
        /// <summary>
        /// The root whose children are the top-level statements. Analyze rewrites the node types in
        /// it as it runs.
        /// </summary>
        protected CommonTree grammarTree;

        /// <summary>
        /// A multicast delegate, called with each queued command list in the order the commands
        /// were queued.
        /// </summary>
        protected Extend extensions;
    }
}
