// Added to the first-commit parser pieces (KScriptParser.cs, KScriptParser.2.cs, KScriptParser.3.cs):
// the members they reference or need but do not contain. Extracted by mkmissing.py from the
// parser that ANTLR 3.5.3 (CSharp2 target, patched templates, -Xmaxinlinedfastates 10) generates
// from KScript.g; token types, Follow set names, decision/DFA numbers, synpred numbers and
// rule memo indices are the same as in the pieces.

// The variable 'variable' is assigned but its value is never used.
#pragma warning disable 168, 219
// Unreachable code detected.
#pragma warning disable 162
// Missing XML comment for publicly visible type or member 'Type_or_Member'
#pragma warning disable 1591

using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Misc;
using ConditionalAttribute = System.Diagnostics.ConditionalAttribute;
using Antlr.Runtime.Tree;
using RewriteRuleITokenStream = Antlr.Runtime.Tree.RewriteRuleTokenStream;

namespace KScript
{
public partial class KScriptParser
{
	internal static readonly string[] tokenNames = new string[] {
		"<invalid>", "<EOR>", "<DOWN>", "<UP>", "AMPERSAND", "AND", "ASSIGN", "AT", "BITWISEOR", "BITWISEXOR", "BREAK", "CASE", "CHAR", "CHINESECHAR", "COLON", "COMMA", "COMMENT", "CONTINUE", "DEFAULT", "DIGIT", "DIVIDE", "DIVIDEASSIGN", "DO", "DOLLAR", "DOT", "DOWNTO", "ELSE", "EQUALTO", "ESC_SEQ", "EXPONENT", "FOR", "GREATERTHAN", "GREATERTHANOREQUALTO", "HEX_DIGIT", "IDENTIFIER", "IF", "INT", "LCURLY", "LESSTHAN", "LESSTHANOREQUALTO", "LETTER", "LINE_COMMENT", "LPAREN", "LSQUARE", "MINUS", "MINUSASSIGN", "MINUSMINUS", "MOD", "MULTASSIGN", "NAME", "NOT", "NOTEQUAL1", "NOTEQUAL2", "OCTAL_ESC", "OR", "PLUS", "PLUSASSIGN", "PLUSPLUS", "POUND", "POWER", "QUESTION", "RCURLY", "REAL", "RPAREN", "RSQUARE", "SCOPE_COMMENT", "SEMICOLON", "STAR", "STRING", "SWITCH", "TILDE", "TO", "UNDERLINE", "UNICODE_ESC", "WHILE", "WS"
	};

	#if ANTLR_DEBUG
	private static readonly bool[] decisionCanBacktrack =
		new bool[]
		{
			false, // invalid decision
			false, false, false, false, false, true, false, false, false, false, 
			false, false, false, false, false, false, false, false, false, true, 
			false, false, true, false, false, false
		};
	#else
	private static readonly bool[] decisionCanBacktrack = new bool[0];
	#endif

	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule(string ruleName, int ruleIndex) {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule(string ruleName, int ruleIndex) {}

	#region Rules (missing from the pieces)
	// return type of the existing rule method program() in KScriptParser.cs
	public sealed partial class program_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public program_return(KScriptParser grammar) { }
	}

	// return type of the existing rule method blockStatement() in KScriptParser.cs
	public sealed partial class blockStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public blockStatement_return(KScriptParser grammar) { }
	}

	// return type of the existing rule method statement() in KScriptParser.cs
	public sealed partial class statement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public statement_return(KScriptParser grammar) { }
	}

	// return type of the existing rule method extendedStatement() in KScriptParser.cs
	public sealed partial class extendedStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public extendedStatement_return(KScriptParser grammar) { }
	}

	// return type of the existing rule method breakStatement() in KScriptParser.cs
	public sealed partial class breakStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public breakStatement_return(KScriptParser grammar) { }
	}

	// return type of the existing rule method continueStatement() in KScriptParser.cs
	public sealed partial class continueStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public continueStatement_return(KScriptParser grammar) { }
	}


	public sealed partial class ifStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public ifStatement_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_ifStatement() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_ifStatement() {}
	// $ANTLR start "ifStatement"
	// KScript.g3:51:1: ifStatement : IF ^ LPAREN ! expression RPAREN ! statement ( elseStatement )? ;
	[GrammarRule("ifStatement")]
	private KScriptParser.ifStatement_return ifStatement()
	{
		EnterRule_ifStatement();
		EnterRule("ifStatement", 7);
		TraceIn("ifStatement", 7);
	    KScriptParser.ifStatement_return retval = new KScriptParser.ifStatement_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int ifStatement_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken IF27 = default(CommonToken);
	    CommonToken LPAREN28 = default(CommonToken);
	    CommonToken RPAREN30 = default(CommonToken);
	    KScriptParser.expression_return expression29 = default(KScriptParser.expression_return);
	    KScriptParser.statement_return statement31 = default(KScriptParser.statement_return);
	    KScriptParser.elseStatement_return elseStatement32 = default(KScriptParser.elseStatement_return);

	    CommonTree IF27_tree = default(CommonTree);
	    CommonTree LPAREN28_tree = default(CommonTree);
	    CommonTree RPAREN30_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "ifStatement");
		DebugLocation(51, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 7)) { return retval; }

			// KScript.g3:52:2: ( IF ^ LPAREN ! expression RPAREN ! statement ( elseStatement )? )
			DebugEnterAlt(1);
			// KScript.g3:52:4: IF ^ LPAREN ! expression RPAREN ! statement ( elseStatement )?
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(52, 6);
			IF27=(CommonToken)Match(input,IF,Follow._IF_in_ifStatement251); if (state.failed) return retval;
			if (state.backtracking == 0) {
			IF27_tree = (CommonTree)adaptor.Create(IF27);
			root_0 = (CommonTree)adaptor.BecomeRoot(IF27_tree, root_0);
			}

			DebugLocation(52, 14);
			LPAREN28=(CommonToken)Match(input,LPAREN,Follow._LPAREN_in_ifStatement254); if (state.failed) return retval;
			DebugLocation(52, 16);
			PushFollow(Follow._expression_in_ifStatement257);
			expression29=expression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, expression29.Tree);

			DebugLocation(52, 33);
			RPAREN30=(CommonToken)Match(input,RPAREN,Follow._RPAREN_in_ifStatement259); if (state.failed) return retval;
			DebugLocation(52, 35);
			PushFollow(Follow._statement_in_ifStatement262);
			statement31=statement();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, statement31.Tree);

			DebugLocation(52, 45);
			// KScript.g3:52:45: ( elseStatement )?
			int alt6=2;
			try { DebugEnterSubRule(6);
			try { DebugEnterDecision(6, decisionCanBacktrack[6]);
			try
			{
				alt6 = dfa6.Predict(input);
			}
			catch (NoViableAltException nvae)
			{
				DebugRecognitionException(nvae);
				throw;
			}
			} finally { DebugExitDecision(6); }
			switch (alt6)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:52:45: elseStatement
				{
				DebugLocation(52, 45);
				PushFollow(Follow._elseStatement_in_ifStatement264);
				elseStatement32=elseStatement();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, elseStatement32.Tree);


				}
				break;

			}
			} finally { DebugExitSubRule(6); }


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("ifStatement", 7);
			LeaveRule("ifStatement", 7);
			LeaveRule_ifStatement();
	        if (state.backtracking > 0) { Memoize(input, 7, ifStatement_StartIndex); }

	    }
	 	DebugLocation(53, 1);
		} finally { DebugExitRule(GrammarFileName, "ifStatement"); }
		return retval;

	}
	// $ANTLR end "ifStatement"

	public sealed partial class elseStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public elseStatement_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_elseStatement() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_elseStatement() {}
	// $ANTLR start "elseStatement"
	// KScript.g3:55:1: elseStatement : ELSE ^ statement ;
	[GrammarRule("elseStatement")]
	private KScriptParser.elseStatement_return elseStatement()
	{
		EnterRule_elseStatement();
		EnterRule("elseStatement", 8);
		TraceIn("elseStatement", 8);
	    KScriptParser.elseStatement_return retval = new KScriptParser.elseStatement_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int elseStatement_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken ELSE33 = default(CommonToken);
	    KScriptParser.statement_return statement34 = default(KScriptParser.statement_return);

	    CommonTree ELSE33_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "elseStatement");
		DebugLocation(55, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 8)) { return retval; }

			// KScript.g3:62:2: ( ELSE ^ statement )
			DebugEnterAlt(1);
			// KScript.g3:62:4: ELSE ^ statement
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(62, 8);
			ELSE33=(CommonToken)Match(input,ELSE,Follow._ELSE_in_elseStatement288); if (state.failed) return retval;
			if (state.backtracking == 0) {
			ELSE33_tree = (CommonTree)adaptor.Create(ELSE33);
			root_0 = (CommonTree)adaptor.BecomeRoot(ELSE33_tree, root_0);
			}

			DebugLocation(62, 10);
			PushFollow(Follow._statement_in_elseStatement291);
			statement34=statement();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, statement34.Tree);


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("elseStatement", 8);
			LeaveRule("elseStatement", 8);
			LeaveRule_elseStatement();
	        if (state.backtracking > 0) { Memoize(input, 8, elseStatement_StartIndex); }

	    }
	 	DebugLocation(63, 1);
		} finally { DebugExitRule(GrammarFileName, "elseStatement"); }
		return retval;

	}
	// $ANTLR end "elseStatement"

	public sealed partial class whileStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public whileStatement_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_whileStatement() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_whileStatement() {}
	// $ANTLR start "whileStatement"
	// KScript.g3:65:1: whileStatement : ( WHILE ^ LPAREN ! expression RPAREN ! statement | DO ^ statement WHILE ! LPAREN ! expression RPAREN !);
	[GrammarRule("whileStatement")]
	private KScriptParser.whileStatement_return whileStatement()
	{
		EnterRule_whileStatement();
		EnterRule("whileStatement", 9);
		TraceIn("whileStatement", 9);
	    KScriptParser.whileStatement_return retval = new KScriptParser.whileStatement_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int whileStatement_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken WHILE35 = default(CommonToken);
	    CommonToken LPAREN36 = default(CommonToken);
	    CommonToken RPAREN38 = default(CommonToken);
	    CommonToken DO40 = default(CommonToken);
	    CommonToken WHILE42 = default(CommonToken);
	    CommonToken LPAREN43 = default(CommonToken);
	    CommonToken RPAREN45 = default(CommonToken);
	    KScriptParser.expression_return expression37 = default(KScriptParser.expression_return);
	    KScriptParser.statement_return statement39 = default(KScriptParser.statement_return);
	    KScriptParser.statement_return statement41 = default(KScriptParser.statement_return);
	    KScriptParser.expression_return expression44 = default(KScriptParser.expression_return);

	    CommonTree WHILE35_tree = default(CommonTree);
	    CommonTree LPAREN36_tree = default(CommonTree);
	    CommonTree RPAREN38_tree = default(CommonTree);
	    CommonTree DO40_tree = default(CommonTree);
	    CommonTree WHILE42_tree = default(CommonTree);
	    CommonTree LPAREN43_tree = default(CommonTree);
	    CommonTree RPAREN45_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "whileStatement");
		DebugLocation(65, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 9)) { return retval; }

			// KScript.g3:66:2: ( WHILE ^ LPAREN ! expression RPAREN ! statement | DO ^ statement WHILE ! LPAREN ! expression RPAREN !)
			int alt7=2;
			try { DebugEnterDecision(7, decisionCanBacktrack[7]);
			int LA7_1 = input.LA(1);

			if ((LA7_1==WHILE))
			{
				alt7 = 1;
			}
			else if ((LA7_1==DO))
			{
				alt7 = 2;
			}

			else
			{
				if (state.backtracking>0) {state.failed=true; return retval;}
				NoViableAltException nvae = new NoViableAltException("", 7, 0, input, 1);
				DebugRecognitionException(nvae);
				throw nvae;
			}

			} finally { DebugExitDecision(7); }
			switch (alt7)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:66:4: WHILE ^ LPAREN ! expression RPAREN ! statement
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(66, 9);
				WHILE35=(CommonToken)Match(input,WHILE,Follow._WHILE_in_whileStatement303); if (state.failed) return retval;
				if (state.backtracking == 0) {
				WHILE35_tree = (CommonTree)adaptor.Create(WHILE35);
				root_0 = (CommonTree)adaptor.BecomeRoot(WHILE35_tree, root_0);
				}

				DebugLocation(66, 17);
				LPAREN36=(CommonToken)Match(input,LPAREN,Follow._LPAREN_in_whileStatement306); if (state.failed) return retval;
				DebugLocation(66, 19);
				PushFollow(Follow._expression_in_whileStatement309);
				expression37=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression37.Tree);

				DebugLocation(66, 36);
				RPAREN38=(CommonToken)Match(input,RPAREN,Follow._RPAREN_in_whileStatement311); if (state.failed) return retval;
				DebugLocation(66, 38);
				PushFollow(Follow._statement_in_whileStatement314);
				statement39=statement();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, statement39.Tree);


				}
				break;
			case 2:
				DebugEnterAlt(2);
				// KScript.g3:67:4: DO ^ statement WHILE ! LPAREN ! expression RPAREN !
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(67, 6);
				DO40=(CommonToken)Match(input,DO,Follow._DO_in_whileStatement319); if (state.failed) return retval;
				if (state.backtracking == 0) {
				DO40_tree = (CommonTree)adaptor.Create(DO40);
				root_0 = (CommonTree)adaptor.BecomeRoot(DO40_tree, root_0);
				}

				DebugLocation(67, 8);
				PushFollow(Follow._statement_in_whileStatement322);
				statement41=statement();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, statement41.Tree);

				DebugLocation(67, 23);
				WHILE42=(CommonToken)Match(input,WHILE,Follow._WHILE_in_whileStatement324); if (state.failed) return retval;
				DebugLocation(67, 31);
				LPAREN43=(CommonToken)Match(input,LPAREN,Follow._LPAREN_in_whileStatement327); if (state.failed) return retval;
				DebugLocation(67, 33);
				PushFollow(Follow._expression_in_whileStatement330);
				expression44=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression44.Tree);

				DebugLocation(67, 50);
				RPAREN45=(CommonToken)Match(input,RPAREN,Follow._RPAREN_in_whileStatement332); if (state.failed) return retval;

				}
				break;

			}
			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("whileStatement", 9);
			LeaveRule("whileStatement", 9);
			LeaveRule_whileStatement();
	        if (state.backtracking > 0) { Memoize(input, 9, whileStatement_StartIndex); }

	    }
	 	DebugLocation(68, 1);
		} finally { DebugExitRule(GrammarFileName, "whileStatement"); }
		return retval;

	}
	// $ANTLR end "whileStatement"

	public sealed partial class forStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public forStatement_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_forStatement() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_forStatement() {}
	// $ANTLR start "forStatement"
	// KScript.g3:70:1: forStatement : FOR ^ ( LPAREN !)? IDENTIFIER ASSIGN ! expression ( TO | DOWNTO ) ! expression ( RPAREN !)? statement ;
	[GrammarRule("forStatement")]
	private KScriptParser.forStatement_return forStatement()
	{
		EnterRule_forStatement();
		EnterRule("forStatement", 10);
		TraceIn("forStatement", 10);
	    KScriptParser.forStatement_return retval = new KScriptParser.forStatement_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int forStatement_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken FOR46 = default(CommonToken);
	    CommonToken LPAREN47 = default(CommonToken);
	    CommonToken IDENTIFIER48 = default(CommonToken);
	    CommonToken ASSIGN49 = default(CommonToken);
	    CommonToken set51 = default(CommonToken);
	    CommonToken RPAREN53 = default(CommonToken);
	    KScriptParser.expression_return expression50 = default(KScriptParser.expression_return);
	    KScriptParser.expression_return expression52 = default(KScriptParser.expression_return);
	    KScriptParser.statement_return statement54 = default(KScriptParser.statement_return);

	    CommonTree FOR46_tree = default(CommonTree);
	    CommonTree LPAREN47_tree = default(CommonTree);
	    CommonTree IDENTIFIER48_tree = default(CommonTree);
	    CommonTree ASSIGN49_tree = default(CommonTree);
	    CommonTree set51_tree = default(CommonTree);
	    CommonTree RPAREN53_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "forStatement");
		DebugLocation(70, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 10)) { return retval; }

			// KScript.g3:71:2: ( FOR ^ ( LPAREN !)? IDENTIFIER ASSIGN ! expression ( TO | DOWNTO ) ! expression ( RPAREN !)? statement )
			DebugEnterAlt(1);
			// KScript.g3:71:4: FOR ^ ( LPAREN !)? IDENTIFIER ASSIGN ! expression ( TO | DOWNTO ) ! expression ( RPAREN !)? statement
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(71, 7);
			FOR46=(CommonToken)Match(input,FOR,Follow._FOR_in_forStatement344); if (state.failed) return retval;
			if (state.backtracking == 0) {
			FOR46_tree = (CommonTree)adaptor.Create(FOR46);
			root_0 = (CommonTree)adaptor.BecomeRoot(FOR46_tree, root_0);
			}

			DebugLocation(71, 9);
			// KScript.g3:71:9: ( LPAREN !)?
			int alt8=2;
			try { DebugEnterSubRule(8);
			try { DebugEnterDecision(8, decisionCanBacktrack[8]);
			int LA8_1 = input.LA(1);

			if ((LA8_1==LPAREN))
			{
				alt8 = 1;
			}
			} finally { DebugExitDecision(8); }
			switch (alt8)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:71:10: LPAREN !
				{
				DebugLocation(71, 16);
				LPAREN47=(CommonToken)Match(input,LPAREN,Follow._LPAREN_in_forStatement348); if (state.failed) return retval;

				}
				break;

			}
			} finally { DebugExitSubRule(8); }

			DebugLocation(71, 20);
			IDENTIFIER48=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_forStatement353); if (state.failed) return retval;
			if (state.backtracking == 0) {
			IDENTIFIER48_tree = (CommonTree)adaptor.Create(IDENTIFIER48);
			adaptor.AddChild(root_0, IDENTIFIER48_tree);
			}

			DebugLocation(71, 37);
			ASSIGN49=(CommonToken)Match(input,ASSIGN,Follow._ASSIGN_in_forStatement355); if (state.failed) return retval;
			DebugLocation(71, 39);
			PushFollow(Follow._expression_in_forStatement358);
			expression50=expression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, expression50.Tree);

			DebugLocation(71, 63);

			set51=(CommonToken)input.LT(1);
			if (input.LA(1)==DOWNTO||input.LA(1)==TO)
			{
				input.Consume();
				state.errorRecovery=false;state.failed=false;
			}
			else
			{
				if (state.backtracking>0) {state.failed=true; return retval;}
				MismatchedSetException mse = new MismatchedSetException(null,input);
				DebugRecognitionException(mse);
				throw mse;
			}

			DebugLocation(71, 65);
			PushFollow(Follow._expression_in_forStatement369);
			expression52=expression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, expression52.Tree);

			DebugLocation(71, 76);
			// KScript.g3:71:76: ( RPAREN !)?
			int alt9=2;
			try { DebugEnterSubRule(9);
			try { DebugEnterDecision(9, decisionCanBacktrack[9]);
			try
			{
				alt9 = dfa9.Predict(input);
			}
			catch (NoViableAltException nvae)
			{
				DebugRecognitionException(nvae);
				throw;
			}
			} finally { DebugExitDecision(9); }
			switch (alt9)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:71:77: RPAREN !
				{
				DebugLocation(71, 83);
				RPAREN53=(CommonToken)Match(input,RPAREN,Follow._RPAREN_in_forStatement372); if (state.failed) return retval;

				}
				break;

			}
			} finally { DebugExitSubRule(9); }

			DebugLocation(71, 87);
			PushFollow(Follow._statement_in_forStatement377);
			statement54=statement();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, statement54.Tree);


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("forStatement", 10);
			LeaveRule("forStatement", 10);
			LeaveRule_forStatement();
	        if (state.backtracking > 0) { Memoize(input, 10, forStatement_StartIndex); }

	    }
	 	DebugLocation(72, 1);
		} finally { DebugExitRule(GrammarFileName, "forStatement"); }
		return retval;

	}
	// $ANTLR end "forStatement"

	public sealed partial class switchStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public switchStatement_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_switchStatement() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_switchStatement() {}
	// $ANTLR start "switchStatement"
	// KScript.g3:74:1: switchStatement : SWITCH ^ LPAREN ! expression RPAREN ! LCURLY ! ( caseStatement )* RCURLY !;
	[GrammarRule("switchStatement")]
	private KScriptParser.switchStatement_return switchStatement()
	{
		EnterRule_switchStatement();
		EnterRule("switchStatement", 11);
		TraceIn("switchStatement", 11);
	    KScriptParser.switchStatement_return retval = new KScriptParser.switchStatement_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int switchStatement_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken SWITCH55 = default(CommonToken);
	    CommonToken LPAREN56 = default(CommonToken);
	    CommonToken RPAREN58 = default(CommonToken);
	    CommonToken LCURLY59 = default(CommonToken);
	    CommonToken RCURLY61 = default(CommonToken);
	    KScriptParser.expression_return expression57 = default(KScriptParser.expression_return);
	    KScriptParser.caseStatement_return caseStatement60 = default(KScriptParser.caseStatement_return);

	    CommonTree SWITCH55_tree = default(CommonTree);
	    CommonTree LPAREN56_tree = default(CommonTree);
	    CommonTree RPAREN58_tree = default(CommonTree);
	    CommonTree LCURLY59_tree = default(CommonTree);
	    CommonTree RCURLY61_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "switchStatement");
		DebugLocation(74, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 11)) { return retval; }

			// KScript.g3:75:2: ( SWITCH ^ LPAREN ! expression RPAREN ! LCURLY ! ( caseStatement )* RCURLY !)
			DebugEnterAlt(1);
			// KScript.g3:75:4: SWITCH ^ LPAREN ! expression RPAREN ! LCURLY ! ( caseStatement )* RCURLY !
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(75, 10);
			SWITCH55=(CommonToken)Match(input,SWITCH,Follow._SWITCH_in_switchStatement388); if (state.failed) return retval;
			if (state.backtracking == 0) {
			SWITCH55_tree = (CommonTree)adaptor.Create(SWITCH55);
			root_0 = (CommonTree)adaptor.BecomeRoot(SWITCH55_tree, root_0);
			}

			DebugLocation(75, 18);
			LPAREN56=(CommonToken)Match(input,LPAREN,Follow._LPAREN_in_switchStatement391); if (state.failed) return retval;
			DebugLocation(75, 20);
			PushFollow(Follow._expression_in_switchStatement394);
			expression57=expression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, expression57.Tree);

			DebugLocation(75, 37);
			RPAREN58=(CommonToken)Match(input,RPAREN,Follow._RPAREN_in_switchStatement396); if (state.failed) return retval;
			DebugLocation(75, 45);
			LCURLY59=(CommonToken)Match(input,LCURLY,Follow._LCURLY_in_switchStatement399); if (state.failed) return retval;
			DebugLocation(75, 47);
			// KScript.g3:75:47: ( caseStatement )*
			try { DebugEnterSubRule(10);
			while (true)
			{
				int alt10=2;
				try { DebugEnterDecision(10, decisionCanBacktrack[10]);
				int LA10_1 = input.LA(1);

				if ((LA10_1==CASE||LA10_1==DEFAULT))
				{
					alt10 = 1;
				}


				} finally { DebugExitDecision(10); }
				switch ( alt10 )
				{
				case 1:
					DebugEnterAlt(1);
					// KScript.g3:75:47: caseStatement
					{
					DebugLocation(75, 47);
					PushFollow(Follow._caseStatement_in_switchStatement402);
					caseStatement60=caseStatement();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) adaptor.AddChild(root_0, caseStatement60.Tree);


					}
					break;

				default:
					goto loop10;
				}
			}

			loop10:
				;

			} finally { DebugExitSubRule(10); }

			DebugLocation(75, 68);
			RCURLY61=(CommonToken)Match(input,RCURLY,Follow._RCURLY_in_switchStatement405); if (state.failed) return retval;

			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("switchStatement", 11);
			LeaveRule("switchStatement", 11);
			LeaveRule_switchStatement();
	        if (state.backtracking > 0) { Memoize(input, 11, switchStatement_StartIndex); }

	    }
	 	DebugLocation(76, 1);
		} finally { DebugExitRule(GrammarFileName, "switchStatement"); }
		return retval;

	}
	// $ANTLR end "switchStatement"

	public sealed partial class caseStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public caseStatement_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_caseStatement() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_caseStatement() {}
	// $ANTLR start "caseStatement"
	// KScript.g3:78:1: caseStatement : ( CASE ^ expression COLON ! statement | DEFAULT ^ COLON ! statement );
	[GrammarRule("caseStatement")]
	private KScriptParser.caseStatement_return caseStatement()
	{
		EnterRule_caseStatement();
		EnterRule("caseStatement", 12);
		TraceIn("caseStatement", 12);
	    KScriptParser.caseStatement_return retval = new KScriptParser.caseStatement_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int caseStatement_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken CASE62 = default(CommonToken);
	    CommonToken COLON64 = default(CommonToken);
	    CommonToken DEFAULT66 = default(CommonToken);
	    CommonToken COLON67 = default(CommonToken);
	    KScriptParser.expression_return expression63 = default(KScriptParser.expression_return);
	    KScriptParser.statement_return statement65 = default(KScriptParser.statement_return);
	    KScriptParser.statement_return statement68 = default(KScriptParser.statement_return);

	    CommonTree CASE62_tree = default(CommonTree);
	    CommonTree COLON64_tree = default(CommonTree);
	    CommonTree DEFAULT66_tree = default(CommonTree);
	    CommonTree COLON67_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "caseStatement");
		DebugLocation(78, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 12)) { return retval; }

			// KScript.g3:79:2: ( CASE ^ expression COLON ! statement | DEFAULT ^ COLON ! statement )
			int alt11=2;
			try { DebugEnterDecision(11, decisionCanBacktrack[11]);
			int LA11_1 = input.LA(1);

			if ((LA11_1==CASE))
			{
				alt11 = 1;
			}
			else if ((LA11_1==DEFAULT))
			{
				alt11 = 2;
			}

			else
			{
				if (state.backtracking>0) {state.failed=true; return retval;}
				NoViableAltException nvae = new NoViableAltException("", 11, 0, input, 1);
				DebugRecognitionException(nvae);
				throw nvae;
			}

			} finally { DebugExitDecision(11); }
			switch (alt11)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:79:4: CASE ^ expression COLON ! statement
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(79, 8);
				CASE62=(CommonToken)Match(input,CASE,Follow._CASE_in_caseStatement417); if (state.failed) return retval;
				if (state.backtracking == 0) {
				CASE62_tree = (CommonTree)adaptor.Create(CASE62);
				root_0 = (CommonTree)adaptor.BecomeRoot(CASE62_tree, root_0);
				}

				DebugLocation(79, 10);
				PushFollow(Follow._expression_in_caseStatement420);
				expression63=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression63.Tree);

				DebugLocation(79, 26);
				COLON64=(CommonToken)Match(input,COLON,Follow._COLON_in_caseStatement422); if (state.failed) return retval;
				DebugLocation(79, 28);
				PushFollow(Follow._statement_in_caseStatement425);
				statement65=statement();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, statement65.Tree);


				}
				break;
			case 2:
				DebugEnterAlt(2);
				// KScript.g3:80:4: DEFAULT ^ COLON ! statement
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(80, 11);
				DEFAULT66=(CommonToken)Match(input,DEFAULT,Follow._DEFAULT_in_caseStatement430); if (state.failed) return retval;
				if (state.backtracking == 0) {
				DEFAULT66_tree = (CommonTree)adaptor.Create(DEFAULT66);
				root_0 = (CommonTree)adaptor.BecomeRoot(DEFAULT66_tree, root_0);
				}

				DebugLocation(80, 18);
				COLON67=(CommonToken)Match(input,COLON,Follow._COLON_in_caseStatement433); if (state.failed) return retval;
				DebugLocation(80, 20);
				PushFollow(Follow._statement_in_caseStatement436);
				statement68=statement();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, statement68.Tree);


				}
				break;

			}
			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("caseStatement", 12);
			LeaveRule("caseStatement", 12);
			LeaveRule_caseStatement();
	        if (state.backtracking > 0) { Memoize(input, 12, caseStatement_StartIndex); }

	    }
	 	DebugLocation(81, 1);
		} finally { DebugExitRule(GrammarFileName, "caseStatement"); }
		return retval;

	}
	// $ANTLR end "caseStatement"

	public sealed partial class expressionStatement_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public expressionStatement_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_expressionStatement() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_expressionStatement() {}
	// $ANTLR start "expressionStatement"
	// KScript.g3:84:1: expressionStatement : ( expression )? SEMICOLON !;
	[GrammarRule("expressionStatement")]
	private KScriptParser.expressionStatement_return expressionStatement()
	{
		EnterRule_expressionStatement();
		EnterRule("expressionStatement", 13);
		TraceIn("expressionStatement", 13);
	    KScriptParser.expressionStatement_return retval = new KScriptParser.expressionStatement_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int expressionStatement_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken SEMICOLON70 = default(CommonToken);
	    KScriptParser.expression_return expression69 = default(KScriptParser.expression_return);

	    CommonTree SEMICOLON70_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "expressionStatement");
		DebugLocation(84, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 13)) { return retval; }

			// KScript.g3:85:2: ( ( expression )? SEMICOLON !)
			DebugEnterAlt(1);
			// KScript.g3:85:4: ( expression )? SEMICOLON !
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(85, 4);
			// KScript.g3:85:4: ( expression )?
			int alt12=2;
			try { DebugEnterSubRule(12);
			try { DebugEnterDecision(12, decisionCanBacktrack[12]);
			try
			{
				alt12 = dfa12.Predict(input);
			}
			catch (NoViableAltException nvae)
			{
				DebugRecognitionException(nvae);
				throw;
			}
			} finally { DebugExitDecision(12); }
			switch (alt12)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:85:4: expression
				{
				DebugLocation(85, 4);
				PushFollow(Follow._expression_in_expressionStatement448);
				expression69=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression69.Tree);


				}
				break;

			}
			} finally { DebugExitSubRule(12); }

			DebugLocation(85, 25);
			SEMICOLON70=(CommonToken)Match(input,SEMICOLON,Follow._SEMICOLON_in_expressionStatement451); if (state.failed) return retval;

			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("expressionStatement", 13);
			LeaveRule("expressionStatement", 13);
			LeaveRule_expressionStatement();
	        if (state.backtracking > 0) { Memoize(input, 13, expressionStatement_StartIndex); }

	    }
	 	DebugLocation(86, 1);
		} finally { DebugExitRule(GrammarFileName, "expressionStatement"); }
		return retval;

	}
	// $ANTLR end "expressionStatement"

	public sealed partial class expression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public expression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_expression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_expression() {}
	// $ANTLR start "expression"
	// KScript.g3:94:1: expression : ( conditionalExpression | assignment );
	[GrammarRule("expression")]
	private KScriptParser.expression_return expression()
	{
		EnterRule_expression();
		EnterRule("expression", 14);
		TraceIn("expression", 14);
	    KScriptParser.expression_return retval = new KScriptParser.expression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int expression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    KScriptParser.conditionalExpression_return conditionalExpression71 = default(KScriptParser.conditionalExpression_return);
	    KScriptParser.assignment_return assignment72 = default(KScriptParser.assignment_return);


		try { DebugEnterRule(GrammarFileName, "expression");
		DebugLocation(94, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 14)) { return retval; }

			// KScript.g3:95:2: ( conditionalExpression | assignment )
			int alt13=2;
			try { DebugEnterDecision(13, decisionCanBacktrack[13]);
			try
			{
				alt13 = dfa13.Predict(input);
			}
			catch (NoViableAltException nvae)
			{
				DebugRecognitionException(nvae);
				throw;
			}
			} finally { DebugExitDecision(13); }
			switch (alt13)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:95:4: conditionalExpression
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(95, 4);
				PushFollow(Follow._conditionalExpression_in_expression467);
				conditionalExpression71=conditionalExpression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, conditionalExpression71.Tree);


				}
				break;
			case 2:
				DebugEnterAlt(2);
				// KScript.g3:96:4: assignment
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(96, 4);
				PushFollow(Follow._assignment_in_expression472);
				assignment72=assignment();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, assignment72.Tree);


				}
				break;

			}
			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("expression", 14);
			LeaveRule("expression", 14);
			LeaveRule_expression();
	        if (state.backtracking > 0) { Memoize(input, 14, expression_StartIndex); }

	    }
	 	DebugLocation(97, 1);
		} finally { DebugExitRule(GrammarFileName, "expression"); }
		return retval;

	}
	// $ANTLR end "expression"

	public sealed partial class assignment_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public assignment_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_assignment() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_assignment() {}
	// $ANTLR start "assignment"
	// KScript.g3:99:1: assignment : ( IDENTIFIER ASSIGN ^ expression | IDENTIFIER PLUSASSIGN ^ expression | IDENTIFIER MINUSASSIGN ^ expression | IDENTIFIER MULTASSIGN ^ expression | IDENTIFIER DIVIDEASSIGN ^ expression );
	[GrammarRule("assignment")]
	private KScriptParser.assignment_return assignment()
	{
		EnterRule_assignment();
		EnterRule("assignment", 15);
		TraceIn("assignment", 15);
	    KScriptParser.assignment_return retval = new KScriptParser.assignment_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int assignment_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken IDENTIFIER73 = default(CommonToken);
	    CommonToken ASSIGN74 = default(CommonToken);
	    CommonToken IDENTIFIER76 = default(CommonToken);
	    CommonToken PLUSASSIGN77 = default(CommonToken);
	    CommonToken IDENTIFIER79 = default(CommonToken);
	    CommonToken MINUSASSIGN80 = default(CommonToken);
	    CommonToken IDENTIFIER82 = default(CommonToken);
	    CommonToken MULTASSIGN83 = default(CommonToken);
	    CommonToken IDENTIFIER85 = default(CommonToken);
	    CommonToken DIVIDEASSIGN86 = default(CommonToken);
	    KScriptParser.expression_return expression75 = default(KScriptParser.expression_return);
	    KScriptParser.expression_return expression78 = default(KScriptParser.expression_return);
	    KScriptParser.expression_return expression81 = default(KScriptParser.expression_return);
	    KScriptParser.expression_return expression84 = default(KScriptParser.expression_return);
	    KScriptParser.expression_return expression87 = default(KScriptParser.expression_return);

	    CommonTree IDENTIFIER73_tree = default(CommonTree);
	    CommonTree ASSIGN74_tree = default(CommonTree);
	    CommonTree IDENTIFIER76_tree = default(CommonTree);
	    CommonTree PLUSASSIGN77_tree = default(CommonTree);
	    CommonTree IDENTIFIER79_tree = default(CommonTree);
	    CommonTree MINUSASSIGN80_tree = default(CommonTree);
	    CommonTree IDENTIFIER82_tree = default(CommonTree);
	    CommonTree MULTASSIGN83_tree = default(CommonTree);
	    CommonTree IDENTIFIER85_tree = default(CommonTree);
	    CommonTree DIVIDEASSIGN86_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "assignment");
		DebugLocation(99, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 15)) { return retval; }

			// KScript.g3:100:2: ( IDENTIFIER ASSIGN ^ expression | IDENTIFIER PLUSASSIGN ^ expression | IDENTIFIER MINUSASSIGN ^ expression | IDENTIFIER MULTASSIGN ^ expression | IDENTIFIER DIVIDEASSIGN ^ expression )
			int alt14=5;
			try { DebugEnterDecision(14, decisionCanBacktrack[14]);
			int LA14_1 = input.LA(1);

			if ((LA14_1==IDENTIFIER))
			{
				switch (input.LA(2))
				{
				case ASSIGN:
					{
					alt14 = 1;
					}
					break;
				case PLUSASSIGN:
					{
					alt14 = 2;
					}
					break;
				case MINUSASSIGN:
					{
					alt14 = 3;
					}
					break;
				case MULTASSIGN:
					{
					alt14 = 4;
					}
					break;
				case DIVIDEASSIGN:
					{
					alt14 = 5;
					}
					break;
				default:
					{
						if (state.backtracking>0) {state.failed=true; return retval;}
						NoViableAltException nvae = new NoViableAltException("", 14, 1, input, 2);
						DebugRecognitionException(nvae);
						throw nvae;
					}
				}

			}

			else
			{
				if (state.backtracking>0) {state.failed=true; return retval;}
				NoViableAltException nvae = new NoViableAltException("", 14, 0, input, 1);
				DebugRecognitionException(nvae);
				throw nvae;
			}

			} finally { DebugExitDecision(14); }
			switch (alt14)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:100:4: IDENTIFIER ASSIGN ^ expression
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(100, 4);
				IDENTIFIER73=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_assignment483); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER73_tree = (CommonTree)adaptor.Create(IDENTIFIER73);
				adaptor.AddChild(root_0, IDENTIFIER73_tree);
				}

				DebugLocation(100, 21);
				ASSIGN74=(CommonToken)Match(input,ASSIGN,Follow._ASSIGN_in_assignment485); if (state.failed) return retval;
				if (state.backtracking == 0) {
				ASSIGN74_tree = (CommonTree)adaptor.Create(ASSIGN74);
				root_0 = (CommonTree)adaptor.BecomeRoot(ASSIGN74_tree, root_0);
				}

				DebugLocation(100, 23);
				PushFollow(Follow._expression_in_assignment488);
				expression75=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression75.Tree);


				}
				break;
			case 2:
				DebugEnterAlt(2);
				// KScript.g3:101:4: IDENTIFIER PLUSASSIGN ^ expression
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(101, 4);
				IDENTIFIER76=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_assignment493); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER76_tree = (CommonTree)adaptor.Create(IDENTIFIER76);
				adaptor.AddChild(root_0, IDENTIFIER76_tree);
				}

				DebugLocation(101, 25);
				PLUSASSIGN77=(CommonToken)Match(input,PLUSASSIGN,Follow._PLUSASSIGN_in_assignment495); if (state.failed) return retval;
				if (state.backtracking == 0) {
				PLUSASSIGN77_tree = (CommonTree)adaptor.Create(PLUSASSIGN77);
				root_0 = (CommonTree)adaptor.BecomeRoot(PLUSASSIGN77_tree, root_0);
				}

				DebugLocation(101, 27);
				PushFollow(Follow._expression_in_assignment498);
				expression78=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression78.Tree);


				}
				break;
			case 3:
				DebugEnterAlt(3);
				// KScript.g3:102:4: IDENTIFIER MINUSASSIGN ^ expression
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(102, 4);
				IDENTIFIER79=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_assignment503); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER79_tree = (CommonTree)adaptor.Create(IDENTIFIER79);
				adaptor.AddChild(root_0, IDENTIFIER79_tree);
				}

				DebugLocation(102, 26);
				MINUSASSIGN80=(CommonToken)Match(input,MINUSASSIGN,Follow._MINUSASSIGN_in_assignment505); if (state.failed) return retval;
				if (state.backtracking == 0) {
				MINUSASSIGN80_tree = (CommonTree)adaptor.Create(MINUSASSIGN80);
				root_0 = (CommonTree)adaptor.BecomeRoot(MINUSASSIGN80_tree, root_0);
				}

				DebugLocation(102, 28);
				PushFollow(Follow._expression_in_assignment508);
				expression81=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression81.Tree);


				}
				break;
			case 4:
				DebugEnterAlt(4);
				// KScript.g3:103:4: IDENTIFIER MULTASSIGN ^ expression
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(103, 4);
				IDENTIFIER82=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_assignment513); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER82_tree = (CommonTree)adaptor.Create(IDENTIFIER82);
				adaptor.AddChild(root_0, IDENTIFIER82_tree);
				}

				DebugLocation(103, 25);
				MULTASSIGN83=(CommonToken)Match(input,MULTASSIGN,Follow._MULTASSIGN_in_assignment515); if (state.failed) return retval;
				if (state.backtracking == 0) {
				MULTASSIGN83_tree = (CommonTree)adaptor.Create(MULTASSIGN83);
				root_0 = (CommonTree)adaptor.BecomeRoot(MULTASSIGN83_tree, root_0);
				}

				DebugLocation(103, 27);
				PushFollow(Follow._expression_in_assignment518);
				expression84=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression84.Tree);


				}
				break;
			case 5:
				DebugEnterAlt(5);
				// KScript.g3:104:4: IDENTIFIER DIVIDEASSIGN ^ expression
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(104, 4);
				IDENTIFIER85=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_assignment523); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER85_tree = (CommonTree)adaptor.Create(IDENTIFIER85);
				adaptor.AddChild(root_0, IDENTIFIER85_tree);
				}

				DebugLocation(104, 27);
				DIVIDEASSIGN86=(CommonToken)Match(input,DIVIDEASSIGN,Follow._DIVIDEASSIGN_in_assignment525); if (state.failed) return retval;
				if (state.backtracking == 0) {
				DIVIDEASSIGN86_tree = (CommonTree)adaptor.Create(DIVIDEASSIGN86);
				root_0 = (CommonTree)adaptor.BecomeRoot(DIVIDEASSIGN86_tree, root_0);
				}

				DebugLocation(104, 29);
				PushFollow(Follow._expression_in_assignment528);
				expression87=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression87.Tree);


				}
				break;

			}
			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("assignment", 15);
			LeaveRule("assignment", 15);
			LeaveRule_assignment();
	        if (state.backtracking > 0) { Memoize(input, 15, assignment_StartIndex); }

	    }
	 	DebugLocation(105, 1);
		} finally { DebugExitRule(GrammarFileName, "assignment"); }
		return retval;

	}
	// $ANTLR end "assignment"

	public sealed partial class conditionalExpression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public conditionalExpression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_conditionalExpression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_conditionalExpression() {}
	// $ANTLR start "conditionalExpression"
	// KScript.g3:107:1: conditionalExpression : logicalOrExpression ( QUESTION ^ expression COLON ! expression )? ;
	[GrammarRule("conditionalExpression")]
	private KScriptParser.conditionalExpression_return conditionalExpression()
	{
		EnterRule_conditionalExpression();
		EnterRule("conditionalExpression", 16);
		TraceIn("conditionalExpression", 16);
	    KScriptParser.conditionalExpression_return retval = new KScriptParser.conditionalExpression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int conditionalExpression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken QUESTION89 = default(CommonToken);
	    CommonToken COLON91 = default(CommonToken);
	    KScriptParser.logicalOrExpression_return logicalOrExpression88 = default(KScriptParser.logicalOrExpression_return);
	    KScriptParser.expression_return expression90 = default(KScriptParser.expression_return);
	    KScriptParser.expression_return expression92 = default(KScriptParser.expression_return);

	    CommonTree QUESTION89_tree = default(CommonTree);
	    CommonTree COLON91_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "conditionalExpression");
		DebugLocation(107, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 16)) { return retval; }

			// KScript.g3:108:2: ( logicalOrExpression ( QUESTION ^ expression COLON ! expression )? )
			DebugEnterAlt(1);
			// KScript.g3:108:4: logicalOrExpression ( QUESTION ^ expression COLON ! expression )?
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(108, 4);
			PushFollow(Follow._logicalOrExpression_in_conditionalExpression539);
			logicalOrExpression88=logicalOrExpression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, logicalOrExpression88.Tree);

			DebugLocation(108, 24);
			// KScript.g3:108:24: ( QUESTION ^ expression COLON ! expression )?
			int alt15=2;
			try { DebugEnterSubRule(15);
			try { DebugEnterDecision(15, decisionCanBacktrack[15]);
			try
			{
				alt15 = dfa15.Predict(input);
			}
			catch (NoViableAltException nvae)
			{
				DebugRecognitionException(nvae);
				throw;
			}
			} finally { DebugExitDecision(15); }
			switch (alt15)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:108:25: QUESTION ^ expression COLON ! expression
				{
				DebugLocation(108, 33);
				QUESTION89=(CommonToken)Match(input,QUESTION,Follow._QUESTION_in_conditionalExpression542); if (state.failed) return retval;
				if (state.backtracking == 0) {
				QUESTION89_tree = (CommonTree)adaptor.Create(QUESTION89);
				root_0 = (CommonTree)adaptor.BecomeRoot(QUESTION89_tree, root_0);
				}

				DebugLocation(108, 35);
				PushFollow(Follow._expression_in_conditionalExpression545);
				expression90=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression90.Tree);

				DebugLocation(108, 51);
				COLON91=(CommonToken)Match(input,COLON,Follow._COLON_in_conditionalExpression547); if (state.failed) return retval;
				DebugLocation(108, 53);
				PushFollow(Follow._expression_in_conditionalExpression550);
				expression92=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression92.Tree);


				}
				break;

			}
			} finally { DebugExitSubRule(15); }


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("conditionalExpression", 16);
			LeaveRule("conditionalExpression", 16);
			LeaveRule_conditionalExpression();
	        if (state.backtracking > 0) { Memoize(input, 16, conditionalExpression_StartIndex); }

	    }
	 	DebugLocation(109, 1);
		} finally { DebugExitRule(GrammarFileName, "conditionalExpression"); }
		return retval;

	}
	// $ANTLR end "conditionalExpression"

	public sealed partial class logicalOrExpression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public logicalOrExpression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_logicalOrExpression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_logicalOrExpression() {}
	// $ANTLR start "logicalOrExpression"
	// KScript.g3:111:1: logicalOrExpression : logicalAndExpression ( OR ^ logicalAndExpression )* ;
	[GrammarRule("logicalOrExpression")]
	private KScriptParser.logicalOrExpression_return logicalOrExpression()
	{
		EnterRule_logicalOrExpression();
		EnterRule("logicalOrExpression", 17);
		TraceIn("logicalOrExpression", 17);
	    KScriptParser.logicalOrExpression_return retval = new KScriptParser.logicalOrExpression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int logicalOrExpression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken OR94 = default(CommonToken);
	    KScriptParser.logicalAndExpression_return logicalAndExpression93 = default(KScriptParser.logicalAndExpression_return);
	    KScriptParser.logicalAndExpression_return logicalAndExpression95 = default(KScriptParser.logicalAndExpression_return);

	    CommonTree OR94_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "logicalOrExpression");
		DebugLocation(111, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 17)) { return retval; }

			// KScript.g3:112:2: ( logicalAndExpression ( OR ^ logicalAndExpression )* )
			DebugEnterAlt(1);
			// KScript.g3:112:4: logicalAndExpression ( OR ^ logicalAndExpression )*
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(112, 4);
			PushFollow(Follow._logicalAndExpression_in_logicalOrExpression563);
			logicalAndExpression93=logicalAndExpression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, logicalAndExpression93.Tree);

			DebugLocation(112, 25);
			// KScript.g3:112:25: ( OR ^ logicalAndExpression )*
			try { DebugEnterSubRule(16);
			while (true)
			{
				int alt16=2;
				try { DebugEnterDecision(16, decisionCanBacktrack[16]);
				try
				{
					alt16 = dfa16.Predict(input);
				}
				catch (NoViableAltException nvae)
				{
					DebugRecognitionException(nvae);
					throw;
				}
				} finally { DebugExitDecision(16); }
				switch ( alt16 )
				{
				case 1:
					DebugEnterAlt(1);
					// KScript.g3:112:26: OR ^ logicalAndExpression
					{
					DebugLocation(112, 28);
					OR94=(CommonToken)Match(input,OR,Follow._OR_in_logicalOrExpression566); if (state.failed) return retval;
					if (state.backtracking == 0) {
					OR94_tree = (CommonTree)adaptor.Create(OR94);
					root_0 = (CommonTree)adaptor.BecomeRoot(OR94_tree, root_0);
					}

					DebugLocation(112, 30);
					PushFollow(Follow._logicalAndExpression_in_logicalOrExpression569);
					logicalAndExpression95=logicalAndExpression();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) adaptor.AddChild(root_0, logicalAndExpression95.Tree);


					}
					break;

				default:
					goto loop16;
				}
			}

			loop16:
				;

			} finally { DebugExitSubRule(16); }


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("logicalOrExpression", 17);
			LeaveRule("logicalOrExpression", 17);
			LeaveRule_logicalOrExpression();
	        if (state.backtracking > 0) { Memoize(input, 17, logicalOrExpression_StartIndex); }

	    }
	 	DebugLocation(113, 1);
		} finally { DebugExitRule(GrammarFileName, "logicalOrExpression"); }
		return retval;

	}
	// $ANTLR end "logicalOrExpression"

	public sealed partial class logicalAndExpression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public logicalAndExpression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_logicalAndExpression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_logicalAndExpression() {}
	// $ANTLR start "logicalAndExpression"
	// KScript.g3:115:1: logicalAndExpression : relationalExpression ( AND ^ relationalExpression )* ;
	[GrammarRule("logicalAndExpression")]
	private KScriptParser.logicalAndExpression_return logicalAndExpression()
	{
		EnterRule_logicalAndExpression();
		EnterRule("logicalAndExpression", 18);
		TraceIn("logicalAndExpression", 18);
	    KScriptParser.logicalAndExpression_return retval = new KScriptParser.logicalAndExpression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int logicalAndExpression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken AND97 = default(CommonToken);
	    KScriptParser.relationalExpression_return relationalExpression96 = default(KScriptParser.relationalExpression_return);
	    KScriptParser.relationalExpression_return relationalExpression98 = default(KScriptParser.relationalExpression_return);

	    CommonTree AND97_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "logicalAndExpression");
		DebugLocation(115, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 18)) { return retval; }

			// KScript.g3:116:2: ( relationalExpression ( AND ^ relationalExpression )* )
			DebugEnterAlt(1);
			// KScript.g3:116:4: relationalExpression ( AND ^ relationalExpression )*
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(116, 4);
			PushFollow(Follow._relationalExpression_in_logicalAndExpression582);
			relationalExpression96=relationalExpression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, relationalExpression96.Tree);

			DebugLocation(116, 25);
			// KScript.g3:116:25: ( AND ^ relationalExpression )*
			try { DebugEnterSubRule(17);
			while (true)
			{
				int alt17=2;
				try { DebugEnterDecision(17, decisionCanBacktrack[17]);
				try
				{
					alt17 = dfa17.Predict(input);
				}
				catch (NoViableAltException nvae)
				{
					DebugRecognitionException(nvae);
					throw;
				}
				} finally { DebugExitDecision(17); }
				switch ( alt17 )
				{
				case 1:
					DebugEnterAlt(1);
					// KScript.g3:116:26: AND ^ relationalExpression
					{
					DebugLocation(116, 29);
					AND97=(CommonToken)Match(input,AND,Follow._AND_in_logicalAndExpression585); if (state.failed) return retval;
					if (state.backtracking == 0) {
					AND97_tree = (CommonTree)adaptor.Create(AND97);
					root_0 = (CommonTree)adaptor.BecomeRoot(AND97_tree, root_0);
					}

					DebugLocation(116, 31);
					PushFollow(Follow._relationalExpression_in_logicalAndExpression588);
					relationalExpression98=relationalExpression();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) adaptor.AddChild(root_0, relationalExpression98.Tree);


					}
					break;

				default:
					goto loop17;
				}
			}

			loop17:
				;

			} finally { DebugExitSubRule(17); }


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("logicalAndExpression", 18);
			LeaveRule("logicalAndExpression", 18);
			LeaveRule_logicalAndExpression();
	        if (state.backtracking > 0) { Memoize(input, 18, logicalAndExpression_StartIndex); }

	    }
	 	DebugLocation(117, 1);
		} finally { DebugExitRule(GrammarFileName, "logicalAndExpression"); }
		return retval;

	}
	// $ANTLR end "logicalAndExpression"

	public sealed partial class relationalExpression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public relationalExpression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_relationalExpression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_relationalExpression() {}
	// $ANTLR start "relationalExpression"
	// KScript.g3:119:1: relationalExpression : ( additiveExpression ( relationalOperator ^ additiveExpression )? | NOT ^ relationalExpression );
	[GrammarRule("relationalExpression")]
	private KScriptParser.relationalExpression_return relationalExpression()
	{
		EnterRule_relationalExpression();
		EnterRule("relationalExpression", 19);
		TraceIn("relationalExpression", 19);
	    KScriptParser.relationalExpression_return retval = new KScriptParser.relationalExpression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int relationalExpression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken NOT102 = default(CommonToken);
	    KScriptParser.additiveExpression_return additiveExpression99 = default(KScriptParser.additiveExpression_return);
	    KScriptParser.relationalOperator_return relationalOperator100 = default(KScriptParser.relationalOperator_return);
	    KScriptParser.additiveExpression_return additiveExpression101 = default(KScriptParser.additiveExpression_return);
	    KScriptParser.relationalExpression_return relationalExpression103 = default(KScriptParser.relationalExpression_return);

	    CommonTree NOT102_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "relationalExpression");
		DebugLocation(119, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 19)) { return retval; }

			// KScript.g3:120:2: ( additiveExpression ( relationalOperator ^ additiveExpression )? | NOT ^ relationalExpression )
			int alt19=2;
			try { DebugEnterDecision(19, decisionCanBacktrack[19]);
			try
			{
				alt19 = dfa19.Predict(input);
			}
			catch (NoViableAltException nvae)
			{
				DebugRecognitionException(nvae);
				throw;
			}
			} finally { DebugExitDecision(19); }
			switch (alt19)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:120:4: additiveExpression ( relationalOperator ^ additiveExpression )?
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(120, 4);
				PushFollow(Follow._additiveExpression_in_relationalExpression601);
				additiveExpression99=additiveExpression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, additiveExpression99.Tree);

				DebugLocation(120, 23);
				// KScript.g3:120:23: ( relationalOperator ^ additiveExpression )?
				int alt18=2;
				try { DebugEnterSubRule(18);
				try { DebugEnterDecision(18, decisionCanBacktrack[18]);
				try
				{
					alt18 = dfa18.Predict(input);
				}
				catch (NoViableAltException nvae)
				{
					DebugRecognitionException(nvae);
					throw;
				}
				} finally { DebugExitDecision(18); }
				switch (alt18)
				{
				case 1:
					DebugEnterAlt(1);
					// KScript.g3:120:24: relationalOperator ^ additiveExpression
					{
					DebugLocation(120, 42);
					PushFollow(Follow._relationalOperator_in_relationalExpression604);
					relationalOperator100=relationalOperator();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) root_0 = (CommonTree)adaptor.BecomeRoot(relationalOperator100.Tree, root_0);

					DebugLocation(120, 44);
					PushFollow(Follow._additiveExpression_in_relationalExpression607);
					additiveExpression101=additiveExpression();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) adaptor.AddChild(root_0, additiveExpression101.Tree);


					}
					break;

				}
				} finally { DebugExitSubRule(18); }


				}
				break;
			case 2:
				DebugEnterAlt(2);
				// KScript.g3:121:4: NOT ^ relationalExpression
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(121, 7);
				NOT102=(CommonToken)Match(input,NOT,Follow._NOT_in_relationalExpression614); if (state.failed) return retval;
				if (state.backtracking == 0) {
				NOT102_tree = (CommonTree)adaptor.Create(NOT102);
				root_0 = (CommonTree)adaptor.BecomeRoot(NOT102_tree, root_0);
				}

				DebugLocation(121, 9);
				PushFollow(Follow._relationalExpression_in_relationalExpression617);
				relationalExpression103=relationalExpression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, relationalExpression103.Tree);


				}
				break;

			}
			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("relationalExpression", 19);
			LeaveRule("relationalExpression", 19);
			LeaveRule_relationalExpression();
	        if (state.backtracking > 0) { Memoize(input, 19, relationalExpression_StartIndex); }

	    }
	 	DebugLocation(122, 1);
		} finally { DebugExitRule(GrammarFileName, "relationalExpression"); }
		return retval;

	}
	// $ANTLR end "relationalExpression"

	public sealed partial class additiveExpression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public additiveExpression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_additiveExpression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_additiveExpression() {}
	// $ANTLR start "additiveExpression"
	// KScript.g3:124:1: additiveExpression : multiplicativeExpression ( additiveOperator ^ multiplicativeExpression )* ;
	[GrammarRule("additiveExpression")]
	private KScriptParser.additiveExpression_return additiveExpression()
	{
		EnterRule_additiveExpression();
		EnterRule("additiveExpression", 20);
		TraceIn("additiveExpression", 20);
	    KScriptParser.additiveExpression_return retval = new KScriptParser.additiveExpression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int additiveExpression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    KScriptParser.multiplicativeExpression_return multiplicativeExpression104 = default(KScriptParser.multiplicativeExpression_return);
	    KScriptParser.additiveOperator_return additiveOperator105 = default(KScriptParser.additiveOperator_return);
	    KScriptParser.multiplicativeExpression_return multiplicativeExpression106 = default(KScriptParser.multiplicativeExpression_return);


		try { DebugEnterRule(GrammarFileName, "additiveExpression");
		DebugLocation(124, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 20)) { return retval; }

			// KScript.g3:125:2: ( multiplicativeExpression ( additiveOperator ^ multiplicativeExpression )* )
			DebugEnterAlt(1);
			// KScript.g3:125:4: multiplicativeExpression ( additiveOperator ^ multiplicativeExpression )*
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(125, 4);
			PushFollow(Follow._multiplicativeExpression_in_additiveExpression628);
			multiplicativeExpression104=multiplicativeExpression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, multiplicativeExpression104.Tree);

			DebugLocation(125, 29);
			// KScript.g3:125:29: ( additiveOperator ^ multiplicativeExpression )*
			try { DebugEnterSubRule(20);
			while (true)
			{
				int alt20=2;
				try { DebugEnterDecision(20, decisionCanBacktrack[20]);
				try
				{
					alt20 = dfa20.Predict(input);
				}
				catch (NoViableAltException nvae)
				{
					DebugRecognitionException(nvae);
					throw;
				}
				} finally { DebugExitDecision(20); }
				switch ( alt20 )
				{
				case 1:
					DebugEnterAlt(1);
					// KScript.g3:125:30: additiveOperator ^ multiplicativeExpression
					{
					DebugLocation(125, 46);
					PushFollow(Follow._additiveOperator_in_additiveExpression631);
					additiveOperator105=additiveOperator();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) root_0 = (CommonTree)adaptor.BecomeRoot(additiveOperator105.Tree, root_0);

					DebugLocation(125, 48);
					PushFollow(Follow._multiplicativeExpression_in_additiveExpression634);
					multiplicativeExpression106=multiplicativeExpression();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) adaptor.AddChild(root_0, multiplicativeExpression106.Tree);


					}
					break;

				default:
					goto loop20;
				}
			}

			loop20:
				;

			} finally { DebugExitSubRule(20); }


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("additiveExpression", 20);
			LeaveRule("additiveExpression", 20);
			LeaveRule_additiveExpression();
	        if (state.backtracking > 0) { Memoize(input, 20, additiveExpression_StartIndex); }

	    }
	 	DebugLocation(126, 1);
		} finally { DebugExitRule(GrammarFileName, "additiveExpression"); }
		return retval;

	}
	// $ANTLR end "additiveExpression"

	public sealed partial class additiveOperator_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public additiveOperator_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_additiveOperator() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_additiveOperator() {}
	// $ANTLR start "additiveOperator"
	// KScript.g3:128:1: additiveOperator : ( PLUS | MINUS ) ;
	[GrammarRule("additiveOperator")]
	private KScriptParser.additiveOperator_return additiveOperator()
	{
		EnterRule_additiveOperator();
		EnterRule("additiveOperator", 21);
		TraceIn("additiveOperator", 21);
	    KScriptParser.additiveOperator_return retval = new KScriptParser.additiveOperator_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int additiveOperator_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken set107 = default(CommonToken);

	    CommonTree set107_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "additiveOperator");
		DebugLocation(128, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 21)) { return retval; }

			// KScript.g3:129:2: ( ( PLUS | MINUS ) )
			DebugEnterAlt(1);
			// KScript.g3:
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(129, 2);

			set107=(CommonToken)input.LT(1);
			if (input.LA(1)==MINUS||input.LA(1)==PLUS)
			{
				input.Consume();
				if (state.backtracking == 0) adaptor.AddChild(root_0, (CommonTree)adaptor.Create(set107));
				state.errorRecovery=false;state.failed=false;
			}
			else
			{
				if (state.backtracking>0) {state.failed=true; return retval;}
				MismatchedSetException mse = new MismatchedSetException(null,input);
				DebugRecognitionException(mse);
				throw mse;
			}


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("additiveOperator", 21);
			LeaveRule("additiveOperator", 21);
			LeaveRule_additiveOperator();
	        if (state.backtracking > 0) { Memoize(input, 21, additiveOperator_StartIndex); }

	    }
	 	DebugLocation(130, 1);
		} finally { DebugExitRule(GrammarFileName, "additiveOperator"); }
		return retval;

	}
	// $ANTLR end "additiveOperator"

	public sealed partial class multiplicativeExpression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public multiplicativeExpression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_multiplicativeExpression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_multiplicativeExpression() {}
	// $ANTLR start "multiplicativeExpression"
	// KScript.g3:132:1: multiplicativeExpression : powerExpression ( multiplicativeOperator ^ powerExpression )* ;
	[GrammarRule("multiplicativeExpression")]
	private KScriptParser.multiplicativeExpression_return multiplicativeExpression()
	{
		EnterRule_multiplicativeExpression();
		EnterRule("multiplicativeExpression", 22);
		TraceIn("multiplicativeExpression", 22);
	    KScriptParser.multiplicativeExpression_return retval = new KScriptParser.multiplicativeExpression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int multiplicativeExpression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    KScriptParser.powerExpression_return powerExpression108 = default(KScriptParser.powerExpression_return);
	    KScriptParser.multiplicativeOperator_return multiplicativeOperator109 = default(KScriptParser.multiplicativeOperator_return);
	    KScriptParser.powerExpression_return powerExpression110 = default(KScriptParser.powerExpression_return);


		try { DebugEnterRule(GrammarFileName, "multiplicativeExpression");
		DebugLocation(132, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 22)) { return retval; }

			// KScript.g3:133:2: ( powerExpression ( multiplicativeOperator ^ powerExpression )* )
			DebugEnterAlt(1);
			// KScript.g3:133:4: powerExpression ( multiplicativeOperator ^ powerExpression )*
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(133, 4);
			PushFollow(Follow._powerExpression_in_multiplicativeExpression664);
			powerExpression108=powerExpression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, powerExpression108.Tree);

			DebugLocation(133, 20);
			// KScript.g3:133:20: ( multiplicativeOperator ^ powerExpression )*
			try { DebugEnterSubRule(21);
			while (true)
			{
				int alt21=2;
				try { DebugEnterDecision(21, decisionCanBacktrack[21]);
				try
				{
					alt21 = dfa21.Predict(input);
				}
				catch (NoViableAltException nvae)
				{
					DebugRecognitionException(nvae);
					throw;
				}
				} finally { DebugExitDecision(21); }
				switch ( alt21 )
				{
				case 1:
					DebugEnterAlt(1);
					// KScript.g3:133:21: multiplicativeOperator ^ powerExpression
					{
					DebugLocation(133, 43);
					PushFollow(Follow._multiplicativeOperator_in_multiplicativeExpression667);
					multiplicativeOperator109=multiplicativeOperator();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) root_0 = (CommonTree)adaptor.BecomeRoot(multiplicativeOperator109.Tree, root_0);

					DebugLocation(133, 45);
					PushFollow(Follow._powerExpression_in_multiplicativeExpression670);
					powerExpression110=powerExpression();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) adaptor.AddChild(root_0, powerExpression110.Tree);


					}
					break;

				default:
					goto loop21;
				}
			}

			loop21:
				;

			} finally { DebugExitSubRule(21); }


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("multiplicativeExpression", 22);
			LeaveRule("multiplicativeExpression", 22);
			LeaveRule_multiplicativeExpression();
	        if (state.backtracking > 0) { Memoize(input, 22, multiplicativeExpression_StartIndex); }

	    }
	 	DebugLocation(134, 1);
		} finally { DebugExitRule(GrammarFileName, "multiplicativeExpression"); }
		return retval;

	}
	// $ANTLR end "multiplicativeExpression"

	public sealed partial class multiplicativeOperator_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public multiplicativeOperator_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_multiplicativeOperator() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_multiplicativeOperator() {}
	// $ANTLR start "multiplicativeOperator"
	// KScript.g3:136:1: multiplicativeOperator : ( STAR | DIVIDE | MOD ) ;
	[GrammarRule("multiplicativeOperator")]
	private KScriptParser.multiplicativeOperator_return multiplicativeOperator()
	{
		EnterRule_multiplicativeOperator();
		EnterRule("multiplicativeOperator", 23);
		TraceIn("multiplicativeOperator", 23);
	    KScriptParser.multiplicativeOperator_return retval = new KScriptParser.multiplicativeOperator_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int multiplicativeOperator_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken set111 = default(CommonToken);

	    CommonTree set111_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "multiplicativeOperator");
		DebugLocation(136, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 23)) { return retval; }

			// KScript.g3:137:2: ( ( STAR | DIVIDE | MOD ) )
			DebugEnterAlt(1);
			// KScript.g3:
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(137, 2);

			set111=(CommonToken)input.LT(1);
			if (input.LA(1)==DIVIDE||input.LA(1)==MOD||input.LA(1)==STAR)
			{
				input.Consume();
				if (state.backtracking == 0) adaptor.AddChild(root_0, (CommonTree)adaptor.Create(set111));
				state.errorRecovery=false;state.failed=false;
			}
			else
			{
				if (state.backtracking>0) {state.failed=true; return retval;}
				MismatchedSetException mse = new MismatchedSetException(null,input);
				DebugRecognitionException(mse);
				throw mse;
			}


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("multiplicativeOperator", 23);
			LeaveRule("multiplicativeOperator", 23);
			LeaveRule_multiplicativeOperator();
	        if (state.backtracking > 0) { Memoize(input, 23, multiplicativeOperator_StartIndex); }

	    }
	 	DebugLocation(138, 1);
		} finally { DebugExitRule(GrammarFileName, "multiplicativeOperator"); }
		return retval;

	}
	// $ANTLR end "multiplicativeOperator"

	public sealed partial class powerExpression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public powerExpression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_powerExpression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_powerExpression() {}
	// $ANTLR start "powerExpression"
	// KScript.g3:143:1: powerExpression : primaryExpression ( POWER ^ primaryExpression )* ;
	[GrammarRule("powerExpression")]
	private KScriptParser.powerExpression_return powerExpression()
	{
		EnterRule_powerExpression();
		EnterRule("powerExpression", 24);
		TraceIn("powerExpression", 24);
	    KScriptParser.powerExpression_return retval = new KScriptParser.powerExpression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int powerExpression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken POWER113 = default(CommonToken);
	    KScriptParser.primaryExpression_return primaryExpression112 = default(KScriptParser.primaryExpression_return);
	    KScriptParser.primaryExpression_return primaryExpression114 = default(KScriptParser.primaryExpression_return);

	    CommonTree POWER113_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "powerExpression");
		DebugLocation(143, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 24)) { return retval; }

			// KScript.g3:144:2: ( primaryExpression ( POWER ^ primaryExpression )* )
			DebugEnterAlt(1);
			// KScript.g3:144:4: primaryExpression ( POWER ^ primaryExpression )*
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(144, 4);
			PushFollow(Follow._primaryExpression_in_powerExpression707);
			primaryExpression112=primaryExpression();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) adaptor.AddChild(root_0, primaryExpression112.Tree);

			DebugLocation(144, 22);
			// KScript.g3:144:22: ( POWER ^ primaryExpression )*
			try { DebugEnterSubRule(22);
			while (true)
			{
				int alt22=2;
				try { DebugEnterDecision(22, decisionCanBacktrack[22]);
				try
				{
					alt22 = dfa22.Predict(input);
				}
				catch (NoViableAltException nvae)
				{
					DebugRecognitionException(nvae);
					throw;
				}
				} finally { DebugExitDecision(22); }
				switch ( alt22 )
				{
				case 1:
					DebugEnterAlt(1);
					// KScript.g3:144:23: POWER ^ primaryExpression
					{
					DebugLocation(144, 28);
					POWER113=(CommonToken)Match(input,POWER,Follow._POWER_in_powerExpression710); if (state.failed) return retval;
					if (state.backtracking == 0) {
					POWER113_tree = (CommonTree)adaptor.Create(POWER113);
					root_0 = (CommonTree)adaptor.BecomeRoot(POWER113_tree, root_0);
					}

					DebugLocation(144, 30);
					PushFollow(Follow._primaryExpression_in_powerExpression713);
					primaryExpression114=primaryExpression();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) adaptor.AddChild(root_0, primaryExpression114.Tree);


					}
					break;

				default:
					goto loop22;
				}
			}

			loop22:
				;

			} finally { DebugExitSubRule(22); }


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("powerExpression", 24);
			LeaveRule("powerExpression", 24);
			LeaveRule_powerExpression();
	        if (state.backtracking > 0) { Memoize(input, 24, powerExpression_StartIndex); }

	    }
	 	DebugLocation(145, 1);
		} finally { DebugExitRule(GrammarFileName, "powerExpression"); }
		return retval;

	}
	// $ANTLR end "powerExpression"

	public sealed partial class selfExpression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public selfExpression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_selfExpression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_selfExpression() {}
	// $ANTLR start "selfExpression"
	// KScript.g3:147:1: selfExpression : ( IDENTIFIER ^ PLUSPLUS | PLUSPLUS ^ IDENTIFIER | IDENTIFIER ^ MINUSMINUS | MINUSMINUS ^ IDENTIFIER | IDENTIFIER ^);
	[GrammarRule("selfExpression")]
	private KScriptParser.selfExpression_return selfExpression()
	{
		EnterRule_selfExpression();
		EnterRule("selfExpression", 25);
		TraceIn("selfExpression", 25);
	    KScriptParser.selfExpression_return retval = new KScriptParser.selfExpression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int selfExpression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken IDENTIFIER115 = default(CommonToken);
	    CommonToken PLUSPLUS116 = default(CommonToken);
	    CommonToken PLUSPLUS117 = default(CommonToken);
	    CommonToken IDENTIFIER118 = default(CommonToken);
	    CommonToken IDENTIFIER119 = default(CommonToken);
	    CommonToken MINUSMINUS120 = default(CommonToken);
	    CommonToken MINUSMINUS121 = default(CommonToken);
	    CommonToken IDENTIFIER122 = default(CommonToken);
	    CommonToken IDENTIFIER123 = default(CommonToken);

	    CommonTree IDENTIFIER115_tree = default(CommonTree);
	    CommonTree PLUSPLUS116_tree = default(CommonTree);
	    CommonTree PLUSPLUS117_tree = default(CommonTree);
	    CommonTree IDENTIFIER118_tree = default(CommonTree);
	    CommonTree IDENTIFIER119_tree = default(CommonTree);
	    CommonTree MINUSMINUS120_tree = default(CommonTree);
	    CommonTree MINUSMINUS121_tree = default(CommonTree);
	    CommonTree IDENTIFIER122_tree = default(CommonTree);
	    CommonTree IDENTIFIER123_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "selfExpression");
		DebugLocation(147, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 25)) { return retval; }

			// KScript.g3:148:2: ( IDENTIFIER ^ PLUSPLUS | PLUSPLUS ^ IDENTIFIER | IDENTIFIER ^ MINUSMINUS | MINUSMINUS ^ IDENTIFIER | IDENTIFIER ^)
			int alt23=5;
			try { DebugEnterDecision(23, decisionCanBacktrack[23]);
			try
			{
				alt23 = dfa23.Predict(input);
			}
			catch (NoViableAltException nvae)
			{
				DebugRecognitionException(nvae);
				throw;
			}
			} finally { DebugExitDecision(23); }
			switch (alt23)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:148:4: IDENTIFIER ^ PLUSPLUS
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(148, 14);
				IDENTIFIER115=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_selfExpression726); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER115_tree = (CommonTree)adaptor.Create(IDENTIFIER115);
				root_0 = (CommonTree)adaptor.BecomeRoot(IDENTIFIER115_tree, root_0);
				}

				DebugLocation(148, 16);
				PLUSPLUS116=(CommonToken)Match(input,PLUSPLUS,Follow._PLUSPLUS_in_selfExpression729); if (state.failed) return retval;
				if (state.backtracking == 0) {
				PLUSPLUS116_tree = (CommonTree)adaptor.Create(PLUSPLUS116);
				adaptor.AddChild(root_0, PLUSPLUS116_tree);
				}


				}
				break;
			case 2:
				DebugEnterAlt(2);
				// KScript.g3:149:4: PLUSPLUS ^ IDENTIFIER
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(149, 12);
				PLUSPLUS117=(CommonToken)Match(input,PLUSPLUS,Follow._PLUSPLUS_in_selfExpression734); if (state.failed) return retval;
				if (state.backtracking == 0) {
				PLUSPLUS117_tree = (CommonTree)adaptor.Create(PLUSPLUS117);
				root_0 = (CommonTree)adaptor.BecomeRoot(PLUSPLUS117_tree, root_0);
				}

				DebugLocation(149, 14);
				IDENTIFIER118=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_selfExpression737); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER118_tree = (CommonTree)adaptor.Create(IDENTIFIER118);
				adaptor.AddChild(root_0, IDENTIFIER118_tree);
				}


				}
				break;
			case 3:
				DebugEnterAlt(3);
				// KScript.g3:150:4: IDENTIFIER ^ MINUSMINUS
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(150, 14);
				IDENTIFIER119=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_selfExpression742); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER119_tree = (CommonTree)adaptor.Create(IDENTIFIER119);
				root_0 = (CommonTree)adaptor.BecomeRoot(IDENTIFIER119_tree, root_0);
				}

				DebugLocation(150, 16);
				MINUSMINUS120=(CommonToken)Match(input,MINUSMINUS,Follow._MINUSMINUS_in_selfExpression745); if (state.failed) return retval;
				if (state.backtracking == 0) {
				MINUSMINUS120_tree = (CommonTree)adaptor.Create(MINUSMINUS120);
				adaptor.AddChild(root_0, MINUSMINUS120_tree);
				}


				}
				break;
			case 4:
				DebugEnterAlt(4);
				// KScript.g3:151:4: MINUSMINUS ^ IDENTIFIER
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(151, 14);
				MINUSMINUS121=(CommonToken)Match(input,MINUSMINUS,Follow._MINUSMINUS_in_selfExpression750); if (state.failed) return retval;
				if (state.backtracking == 0) {
				MINUSMINUS121_tree = (CommonTree)adaptor.Create(MINUSMINUS121);
				root_0 = (CommonTree)adaptor.BecomeRoot(MINUSMINUS121_tree, root_0);
				}

				DebugLocation(151, 16);
				IDENTIFIER122=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_selfExpression753); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER122_tree = (CommonTree)adaptor.Create(IDENTIFIER122);
				adaptor.AddChild(root_0, IDENTIFIER122_tree);
				}


				}
				break;
			case 5:
				DebugEnterAlt(5);
				// KScript.g3:152:4: IDENTIFIER ^
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(152, 14);
				IDENTIFIER123=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_selfExpression758); if (state.failed) return retval;
				if (state.backtracking == 0) {
				IDENTIFIER123_tree = (CommonTree)adaptor.Create(IDENTIFIER123);
				root_0 = (CommonTree)adaptor.BecomeRoot(IDENTIFIER123_tree, root_0);
				}


				}
				break;

			}
			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("selfExpression", 25);
			LeaveRule("selfExpression", 25);
			LeaveRule_selfExpression();
	        if (state.backtracking > 0) { Memoize(input, 25, selfExpression_StartIndex); }

	    }
	 	DebugLocation(153, 1);
		} finally { DebugExitRule(GrammarFileName, "selfExpression"); }
		return retval;

	}
	// $ANTLR end "selfExpression"

	public sealed partial class primaryExpression_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public primaryExpression_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_primaryExpression() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_primaryExpression() {}
	// $ANTLR start "primaryExpression"
	// KScript.g3:156:1: primaryExpression : ( INT | REAL | LPAREN ! expression RPAREN !| selfExpression | MINUS ^ primaryExpression | STRING );
	[GrammarRule("primaryExpression")]
	private KScriptParser.primaryExpression_return primaryExpression()
	{
		EnterRule_primaryExpression();
		EnterRule("primaryExpression", 26);
		TraceIn("primaryExpression", 26);
	    KScriptParser.primaryExpression_return retval = new KScriptParser.primaryExpression_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int primaryExpression_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken INT124 = default(CommonToken);
	    CommonToken REAL125 = default(CommonToken);
	    CommonToken LPAREN126 = default(CommonToken);
	    CommonToken RPAREN128 = default(CommonToken);
	    CommonToken MINUS130 = default(CommonToken);
	    CommonToken STRING132 = default(CommonToken);
	    KScriptParser.expression_return expression127 = default(KScriptParser.expression_return);
	    KScriptParser.selfExpression_return selfExpression129 = default(KScriptParser.selfExpression_return);
	    KScriptParser.primaryExpression_return primaryExpression131 = default(KScriptParser.primaryExpression_return);

	    CommonTree INT124_tree = default(CommonTree);
	    CommonTree REAL125_tree = default(CommonTree);
	    CommonTree LPAREN126_tree = default(CommonTree);
	    CommonTree RPAREN128_tree = default(CommonTree);
	    CommonTree MINUS130_tree = default(CommonTree);
	    CommonTree STRING132_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "primaryExpression");
		DebugLocation(156, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 26)) { return retval; }

			// KScript.g3:157:2: ( INT | REAL | LPAREN ! expression RPAREN !| selfExpression | MINUS ^ primaryExpression | STRING )
			int alt24=6;
			try { DebugEnterDecision(24, decisionCanBacktrack[24]);
			switch (input.LA(1))
			{
			case INT:
				{
				alt24 = 1;
				}
				break;
			case REAL:
				{
				alt24 = 2;
				}
				break;
			case LPAREN:
				{
				alt24 = 3;
				}
				break;
			case IDENTIFIER:
			case MINUSMINUS:
			case PLUSPLUS:
				{
				alt24 = 4;
				}
				break;
			case MINUS:
				{
				alt24 = 5;
				}
				break;
			case STRING:
				{
				alt24 = 6;
				}
				break;
			default:
				{
					if (state.backtracking>0) {state.failed=true; return retval;}
					NoViableAltException nvae = new NoViableAltException("", 24, 0, input, 1);
					DebugRecognitionException(nvae);
					throw nvae;
				}
			}

			} finally { DebugExitDecision(24); }
			switch (alt24)
			{
			case 1:
				DebugEnterAlt(1);
				// KScript.g3:157:4: INT
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(157, 4);
				INT124=(CommonToken)Match(input,INT,Follow._INT_in_primaryExpression771); if (state.failed) return retval;
				if (state.backtracking == 0) {
				INT124_tree = (CommonTree)adaptor.Create(INT124);
				adaptor.AddChild(root_0, INT124_tree);
				}


				}
				break;
			case 2:
				DebugEnterAlt(2);
				// KScript.g3:158:4: REAL
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(158, 4);
				REAL125=(CommonToken)Match(input,REAL,Follow._REAL_in_primaryExpression776); if (state.failed) return retval;
				if (state.backtracking == 0) {
				REAL125_tree = (CommonTree)adaptor.Create(REAL125);
				adaptor.AddChild(root_0, REAL125_tree);
				}


				}
				break;
			case 3:
				DebugEnterAlt(3);
				// KScript.g3:159:4: LPAREN ! expression RPAREN !
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(159, 10);
				LPAREN126=(CommonToken)Match(input,LPAREN,Follow._LPAREN_in_primaryExpression781); if (state.failed) return retval;
				DebugLocation(159, 12);
				PushFollow(Follow._expression_in_primaryExpression784);
				expression127=expression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, expression127.Tree);

				DebugLocation(159, 29);
				RPAREN128=(CommonToken)Match(input,RPAREN,Follow._RPAREN_in_primaryExpression786); if (state.failed) return retval;

				}
				break;
			case 4:
				DebugEnterAlt(4);
				// KScript.g3:160:4: selfExpression
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(160, 4);
				PushFollow(Follow._selfExpression_in_primaryExpression792);
				selfExpression129=selfExpression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, selfExpression129.Tree);


				}
				break;
			case 5:
				DebugEnterAlt(5);
				// KScript.g3:161:4: MINUS ^ primaryExpression
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(161, 9);
				MINUS130=(CommonToken)Match(input,MINUS,Follow._MINUS_in_primaryExpression797); if (state.failed) return retval;
				if (state.backtracking == 0) {
				MINUS130_tree = (CommonTree)adaptor.Create(MINUS130);
				root_0 = (CommonTree)adaptor.BecomeRoot(MINUS130_tree, root_0);
				}

				DebugLocation(161, 11);
				PushFollow(Follow._primaryExpression_in_primaryExpression800);
				primaryExpression131=primaryExpression();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) adaptor.AddChild(root_0, primaryExpression131.Tree);


				}
				break;
			case 6:
				DebugEnterAlt(6);
				// KScript.g3:162:4: STRING
				{
				root_0 = (CommonTree)adaptor.Nil();

				DebugLocation(162, 4);
				STRING132=(CommonToken)Match(input,STRING,Follow._STRING_in_primaryExpression805); if (state.failed) return retval;
				if (state.backtracking == 0) {
				STRING132_tree = (CommonTree)adaptor.Create(STRING132);
				adaptor.AddChild(root_0, STRING132_tree);
				}


				}
				break;

			}
			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("primaryExpression", 26);
			LeaveRule("primaryExpression", 26);
			LeaveRule_primaryExpression();
	        if (state.backtracking > 0) { Memoize(input, 26, primaryExpression_StartIndex); }

	    }
	 	DebugLocation(163, 1);
		} finally { DebugExitRule(GrammarFileName, "primaryExpression"); }
		return retval;

	}
	// $ANTLR end "primaryExpression"

	public sealed partial class relationalOperator_return : AstParserRuleReturnScope<CommonTree, CommonToken>
	{
		public relationalOperator_return(KScriptParser grammar) { }
	}


	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_relationalOperator() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_relationalOperator() {}
	// $ANTLR start "relationalOperator"
	// KScript.g3:165:1: relationalOperator : ( EQUALTO | NOTEQUAL1 | NOTEQUAL2 | LESSTHANOREQUALTO | LESSTHAN | GREATERTHANOREQUALTO | GREATERTHAN );
	[GrammarRule("relationalOperator")]
	private KScriptParser.relationalOperator_return relationalOperator()
	{
		EnterRule_relationalOperator();
		EnterRule("relationalOperator", 27);
		TraceIn("relationalOperator", 27);
	    KScriptParser.relationalOperator_return retval = new KScriptParser.relationalOperator_return(this);
	    retval.Start = (CommonToken)input.LT(1);
	    int relationalOperator_StartIndex = input.Index;

	    CommonTree root_0 = default(CommonTree);

	    CommonToken set133 = default(CommonToken);

	    CommonTree set133_tree = default(CommonTree);

		try { DebugEnterRule(GrammarFileName, "relationalOperator");
		DebugLocation(165, 1);
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 27)) { return retval; }

			// KScript.g3:166:2: ( EQUALTO | NOTEQUAL1 | NOTEQUAL2 | LESSTHANOREQUALTO | LESSTHAN | GREATERTHANOREQUALTO | GREATERTHAN )
			DebugEnterAlt(1);
			// KScript.g3:
			{
			root_0 = (CommonTree)adaptor.Nil();

			DebugLocation(166, 2);

			set133=(CommonToken)input.LT(1);
			if (input.LA(1)==EQUALTO||(input.LA(1)>=GREATERTHAN && input.LA(1)<=GREATERTHANOREQUALTO)||(input.LA(1)>=LESSTHAN && input.LA(1)<=LESSTHANOREQUALTO)||(input.LA(1)>=NOTEQUAL1 && input.LA(1)<=NOTEQUAL2))
			{
				input.Consume();
				if (state.backtracking == 0) adaptor.AddChild(root_0, (CommonTree)adaptor.Create(set133));
				state.errorRecovery=false;state.failed=false;
			}
			else
			{
				if (state.backtracking>0) {state.failed=true; return retval;}
				MismatchedSetException mse = new MismatchedSetException(null,input);
				DebugRecognitionException(mse);
				throw mse;
			}


			}

			retval.Stop = (CommonToken)input.LT(-1);

			if (state.backtracking == 0) {
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input,re);
		retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{
			TraceOut("relationalOperator", 27);
			LeaveRule("relationalOperator", 27);
			LeaveRule_relationalOperator();
	        if (state.backtracking > 0) { Memoize(input, 27, relationalOperator_StartIndex); }

	    }
	 	DebugLocation(173, 1);
		} finally { DebugExitRule(GrammarFileName, "relationalOperator"); }
		return retval;

	}
	// $ANTLR end "relationalOperator"
	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_synpred13_KScript_fragment() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_synpred13_KScript_fragment() {}

	// $ANTLR start synpred13_KScript
	private void synpred13_KScript_fragment()
	{
		EnterRule_synpred13_KScript_fragment();
		EnterRule("synpred13_KScript_fragment", 40);
		TraceIn("synpred13_KScript_fragment", 40);
		try
		{
			// KScript.g3:52:45: ( elseStatement )
			DebugEnterAlt(1);
			// KScript.g3:52:45: elseStatement
			{
			DebugLocation(52, 45);
			PushFollow(Follow._elseStatement_in_synpred13_KScript264);
			elseStatement();
			PopFollow();
			if (state.failed) return;


			}

		}
		finally
		{
			TraceOut("synpred13_KScript_fragment", 40);
			LeaveRule("synpred13_KScript_fragment", 40);
			LeaveRule_synpred13_KScript_fragment();
		}
	}
	// $ANTLR end synpred13_KScript
	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_synpred31_KScript_fragment() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_synpred31_KScript_fragment() {}

	// $ANTLR start synpred31_KScript
	private void synpred31_KScript_fragment()
	{
		EnterRule_synpred31_KScript_fragment();
		EnterRule("synpred31_KScript_fragment", 58);
		TraceIn("synpred31_KScript_fragment", 58);
		try
		{
			// KScript.g3:125:30: ( additiveOperator multiplicativeExpression )
			DebugEnterAlt(1);
			// KScript.g3:125:30: additiveOperator multiplicativeExpression
			{
			DebugLocation(125, 30);
			PushFollow(Follow._additiveOperator_in_synpred31_KScript631);
			additiveOperator();
			PopFollow();
			if (state.failed) return;

			DebugLocation(125, 48);
			PushFollow(Follow._multiplicativeExpression_in_synpred31_KScript634);
			multiplicativeExpression();
			PopFollow();
			if (state.failed) return;


			}

		}
		finally
		{
			TraceOut("synpred31_KScript_fragment", 58);
			LeaveRule("synpred31_KScript_fragment", 58);
			LeaveRule_synpred31_KScript_fragment();
		}
	}
	// $ANTLR end synpred31_KScript
	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_synpred37_KScript_fragment() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_synpred37_KScript_fragment() {}

	// $ANTLR start synpred37_KScript
	private void synpred37_KScript_fragment()
	{
		EnterRule_synpred37_KScript_fragment();
		EnterRule("synpred37_KScript_fragment", 64);
		TraceIn("synpred37_KScript_fragment", 64);
		try
		{
			// KScript.g3:148:4: ( IDENTIFIER PLUSPLUS )
			DebugEnterAlt(1);
			// KScript.g3:148:4: IDENTIFIER PLUSPLUS
			{
			DebugLocation(148, 4);
			Match(input,IDENTIFIER,Follow._IDENTIFIER_in_synpred37_KScript726); if (state.failed) return;

			DebugLocation(148, 16);
			Match(input,PLUSPLUS,Follow._PLUSPLUS_in_synpred37_KScript729); if (state.failed) return;


			}

		}
		finally
		{
			TraceOut("synpred37_KScript_fragment", 64);
			LeaveRule("synpred37_KScript_fragment", 64);
			LeaveRule_synpred37_KScript_fragment();
		}
	}
	// $ANTLR end synpred37_KScript
	[Conditional("ANTLR_TRACE")]
	protected virtual void EnterRule_synpred39_KScript_fragment() {}
	[Conditional("ANTLR_TRACE")]
	protected virtual void LeaveRule_synpred39_KScript_fragment() {}

	// $ANTLR start synpred39_KScript
	private void synpred39_KScript_fragment()
	{
		EnterRule_synpred39_KScript_fragment();
		EnterRule("synpred39_KScript_fragment", 66);
		TraceIn("synpred39_KScript_fragment", 66);
		try
		{
			// KScript.g3:150:4: ( IDENTIFIER MINUSMINUS )
			DebugEnterAlt(1);
			// KScript.g3:150:4: IDENTIFIER MINUSMINUS
			{
			DebugLocation(150, 4);
			Match(input,IDENTIFIER,Follow._IDENTIFIER_in_synpred39_KScript742); if (state.failed) return;

			DebugLocation(150, 16);
			Match(input,MINUSMINUS,Follow._MINUSMINUS_in_synpred39_KScript745); if (state.failed) return;


			}

		}
		finally
		{
			TraceOut("synpred39_KScript_fragment", 66);
			LeaveRule("synpred39_KScript_fragment", 66);
			LeaveRule_synpred39_KScript_fragment();
		}
	}
	// $ANTLR end synpred39_KScript
	#endregion Rules

	#region Synpreds
	private bool EvaluatePredicate(System.Action fragment)
	{
		bool success = false;
		state.backtracking++;
		try { DebugBeginBacktrack(state.backtracking);
		int start = input.Mark();
		try
		{
			fragment();
		}
		catch ( RecognitionException re )
		{
			System.Console.Error.WriteLine("impossible: "+re);
		}
		success = !state.failed;
		input.Rewind(start);
		} finally { DebugEndBacktrack(state.backtracking, success); }
		state.backtracking--;
		state.failed=false;
		return success;
	}
	#endregion Synpreds

	#region DFA

	protected override void InitDFAs()
	{
		base.InitDFAs();
		dfa1 = new DFA1( this );
		dfa2 = new DFA2( this );
		dfa3 = new DFA3( this );
		dfa6 = new DFA6( this, SpecialStateTransition6 );
		dfa9 = new DFA9( this );
		dfa12 = new DFA12( this );
		dfa13 = new DFA13( this );
		dfa15 = new DFA15( this );
		dfa16 = new DFA16( this );
		dfa17 = new DFA17( this );
		dfa19 = new DFA19( this );
		dfa18 = new DFA18( this );
		dfa20 = new DFA20( this, SpecialStateTransition20 );
		dfa21 = new DFA21( this );
		dfa22 = new DFA22( this );
		dfa23 = new DFA23( this, SpecialStateTransition23 );
	}

	private class DFA1 : DFA
	{
		private const string DFA1_eotS =
			"\x15\xFFFF";
		private const string DFA1_eofS =
			"\x1\x1\x14\xFFFF";
		private const string DFA1_minS =
			"\x1\x7\x14\xFFFF";
		private const string DFA1_maxS =
			"\x1\x4A\x14\xFFFF";
		private const string DFA1_acceptS =
			"\x1\xFFFF\x1\x2\x1\x1\x12\xFFFF";
		private const string DFA1_specialS =
			"\x15\xFFFF";
		private static readonly string[] DFA1_transitionS =
			{
				"\x1\x2\x2\xFFFF\x1\x2\x6\xFFFF\x1\x2\x4\xFFFF\x1\x2\x7\xFFFF\x1\x2\x3"+
				"\xFFFF\x4\x2\x4\xFFFF\x1\x2\x1\xFFFF\x1\x2\x1\xFFFF\x1\x2\x3\xFFFF\x1"+
				"\x2\x6\xFFFF\x1\x2\x4\xFFFF\x1\x2\x3\xFFFF\x1\x2\x1\xFFFF\x2\x2\x4\xFFFF"+
				"\x1\x2",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA1_eot = DFA.UnpackEncodedString(DFA1_eotS);
		private static readonly short[] DFA1_eof = DFA.UnpackEncodedString(DFA1_eofS);
		private static readonly char[] DFA1_min = DFA.UnpackEncodedStringToUnsignedChars(DFA1_minS);
		private static readonly char[] DFA1_max = DFA.UnpackEncodedStringToUnsignedChars(DFA1_maxS);
		private static readonly short[] DFA1_accept = DFA.UnpackEncodedString(DFA1_acceptS);
		private static readonly short[] DFA1_special = DFA.UnpackEncodedString(DFA1_specialS);
		private static readonly short[][] DFA1_transition;

		static DFA1()
		{
			int numStates = DFA1_transitionS.Length;
			DFA1_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA1_transition[i] = DFA.UnpackEncodedString(DFA1_transitionS[i]);
			}
		}

		public DFA1( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 1;
			this.eot = DFA1_eot;
			this.eof = DFA1_eof;
			this.min = DFA1_min;
			this.max = DFA1_max;
			this.accept = DFA1_accept;
			this.special = DFA1_special;
			this.transition = DFA1_transition;
		}

		public override string Description { get { return "()* loopback of 12:4: ( statement )*"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA2 : DFA
	{
		private const string DFA2_eotS =
			"\x15\xFFFF";
		private const string DFA2_eofS =
			"\x15\xFFFF";
		private const string DFA2_minS =
			"\x1\x7\x14\xFFFF";
		private const string DFA2_maxS =
			"\x1\x4A\x14\xFFFF";
		private const string DFA2_acceptS =
			"\x1\xFFFF\x1\x2\x1\x1\x12\xFFFF";
		private const string DFA2_specialS =
			"\x15\xFFFF";
		private static readonly string[] DFA2_transitionS =
			{
				"\x1\x2\x2\xFFFF\x1\x2\x6\xFFFF\x1\x2\x4\xFFFF\x1\x2\x7\xFFFF\x1\x2\x3"+
				"\xFFFF\x4\x2\x4\xFFFF\x1\x2\x1\xFFFF\x1\x2\x1\xFFFF\x1\x2\x3\xFFFF\x1"+
				"\x2\x6\xFFFF\x1\x2\x3\xFFFF\x1\x1\x1\x2\x3\xFFFF\x1\x2\x1\xFFFF\x2\x2"+
				"\x4\xFFFF\x1\x2",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA2_eot = DFA.UnpackEncodedString(DFA2_eotS);
		private static readonly short[] DFA2_eof = DFA.UnpackEncodedString(DFA2_eofS);
		private static readonly char[] DFA2_min = DFA.UnpackEncodedStringToUnsignedChars(DFA2_minS);
		private static readonly char[] DFA2_max = DFA.UnpackEncodedStringToUnsignedChars(DFA2_maxS);
		private static readonly short[] DFA2_accept = DFA.UnpackEncodedString(DFA2_acceptS);
		private static readonly short[] DFA2_special = DFA.UnpackEncodedString(DFA2_specialS);
		private static readonly short[][] DFA2_transition;

		static DFA2()
		{
			int numStates = DFA2_transitionS.Length;
			DFA2_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA2_transition[i] = DFA.UnpackEncodedString(DFA2_transitionS[i]);
			}
		}

		public DFA2( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 2;
			this.eot = DFA2_eot;
			this.eof = DFA2_eof;
			this.min = DFA2_min;
			this.max = DFA2_max;
			this.accept = DFA2_accept;
			this.special = DFA2_special;
			this.transition = DFA2_transition;
		}

		public override string Description { get { return "()* loopback of 23:12: ( statement )*"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA3 : DFA
	{
		private const string DFA3_eotS =
			"\x14\xFFFF";
		private const string DFA3_eofS =
			"\x14\xFFFF";
		private const string DFA3_minS =
			"\x1\x7\x13\xFFFF";
		private const string DFA3_maxS =
			"\x1\x4A\x13\xFFFF";
		private const string DFA3_acceptS =
			"\x1\xFFFF\x1\x1\x9\xFFFF\x1\x2\x1\x3\x1\x4\x1\x5\x1\xFFFF\x1\x6\x1\x7"+
			"\x1\x8\x1\x9";
		private const string DFA3_specialS =
			"\x14\xFFFF";
		private static readonly string[] DFA3_transitionS =
			{
				"\x1\x13\x2\xFFFF\x1\x12\x6\xFFFF\x1\x11\x4\xFFFF\x1\xE\x7\xFFFF\x1\x10"+
				"\x3\xFFFF\x1\x1\x1\xB\x1\x1\x1\xC\x4\xFFFF\x1\x1\x1\xFFFF\x1\x1\x1\xFFFF"+
				"\x1\x1\x3\xFFFF\x1\x1\x6\xFFFF\x1\x1\x4\xFFFF\x1\x1\x3\xFFFF\x1\x1\x1"+
				"\xFFFF\x1\x1\x1\xD\x4\xFFFF\x1\xE",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA3_eot = DFA.UnpackEncodedString(DFA3_eotS);
		private static readonly short[] DFA3_eof = DFA.UnpackEncodedString(DFA3_eofS);
		private static readonly char[] DFA3_min = DFA.UnpackEncodedStringToUnsignedChars(DFA3_minS);
		private static readonly char[] DFA3_max = DFA.UnpackEncodedStringToUnsignedChars(DFA3_maxS);
		private static readonly short[] DFA3_accept = DFA.UnpackEncodedString(DFA3_acceptS);
		private static readonly short[] DFA3_special = DFA.UnpackEncodedString(DFA3_specialS);
		private static readonly short[][] DFA3_transition;

		static DFA3()
		{
			int numStates = DFA3_transitionS.Length;
			DFA3_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA3_transition[i] = DFA.UnpackEncodedString(DFA3_transitionS[i]);
			}
		}

		public DFA3( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 3;
			this.eot = DFA3_eot;
			this.eof = DFA3_eof;
			this.min = DFA3_min;
			this.max = DFA3_max;
			this.accept = DFA3_accept;
			this.special = DFA3_special;
			this.transition = DFA3_transition;
		}

		public override string Description { get { return "27:1: statement : ( expressionStatement | ifStatement | blockStatement | switchStatement | whileStatement | forStatement | continueStatement | breakStatement | extendedStatement );"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA6 : DFA
	{
		private const string DFA6_eotS =
			"\x2D\xFFFF";
		private const string DFA6_eofS =
			"\x1\x2\x2C\xFFFF";
		private const string DFA6_minS =
			"\x1\x7\x1\x0\x2B\xFFFF";
		private const string DFA6_maxS =
			"\x1\x4A\x1\x0\x2B\xFFFF";
		private const string DFA6_acceptS =
			"\x2\xFFFF\x1\x2\x29\xFFFF\x1\x1";
		private const string DFA6_specialS =
			"\x1\xFFFF\x1\x0\x2B\xFFFF";
		private static readonly string[] DFA6_transitionS =
			{
				"\x1\x2\x2\xFFFF\x2\x2\x5\xFFFF\x2\x2\x3\xFFFF\x1\x2\x3\xFFFF\x1\x1\x3"+
				"\xFFFF\x1\x2\x3\xFFFF\x4\x2\x4\xFFFF\x1\x2\x1\xFFFF\x1\x2\x1\xFFFF\x1"+
				"\x2\x3\xFFFF\x1\x2\x6\xFFFF\x1\x2\x3\xFFFF\x2\x2\x3\xFFFF\x1\x2\x1\xFFFF"+
				"\x2\x2\x4\xFFFF\x1\x2",
				"\x1\xFFFF",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA6_eot = DFA.UnpackEncodedString(DFA6_eotS);
		private static readonly short[] DFA6_eof = DFA.UnpackEncodedString(DFA6_eofS);
		private static readonly char[] DFA6_min = DFA.UnpackEncodedStringToUnsignedChars(DFA6_minS);
		private static readonly char[] DFA6_max = DFA.UnpackEncodedStringToUnsignedChars(DFA6_maxS);
		private static readonly short[] DFA6_accept = DFA.UnpackEncodedString(DFA6_acceptS);
		private static readonly short[] DFA6_special = DFA.UnpackEncodedString(DFA6_specialS);
		private static readonly short[][] DFA6_transition;

		static DFA6()
		{
			int numStates = DFA6_transitionS.Length;
			DFA6_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA6_transition[i] = DFA.UnpackEncodedString(DFA6_transitionS[i]);
			}
		}

		public DFA6( BaseRecognizer recognizer, SpecialStateTransitionHandler specialStateTransition )
			: base(specialStateTransition)
		{
			this.recognizer = recognizer;
			this.decisionNumber = 6;
			this.eot = DFA6_eot;
			this.eof = DFA6_eof;
			this.min = DFA6_min;
			this.max = DFA6_max;
			this.accept = DFA6_accept;
			this.special = DFA6_special;
			this.transition = DFA6_transition;
		}

		public override string Description { get { return "52:45: ( elseStatement )?"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private int SpecialStateTransition6(DFA dfa, int s, IIntStream _input)
	{
		ITokenStream input = (ITokenStream)_input;
		int _s = s;
		s = -1;
		int LA6_1 = input.LA(1);
		int index6_1 = input.Index;
		switch (_s)
		{
		case 0:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred13_KScript_fragment))) {s = 44;}

				else if ((true)) {s = 2;}

				input.Seek(index6_1);
				break;
			}

		default:
			break;
		}

		if (s >= 0)
			return s;

		if (state.backtracking > 0) {state.failed=true; return -1;}
		NoViableAltException nvae = new NoViableAltException(dfa.Description, 6, _s, input);
		dfa.Error(nvae);
		throw nvae;
	}
	private class DFA9 : DFA
	{
		private const string DFA9_eotS =
			"\x15\xFFFF";
		private const string DFA9_eofS =
			"\x15\xFFFF";
		private const string DFA9_minS =
			"\x1\x7\x14\xFFFF";
		private const string DFA9_maxS =
			"\x1\x4A\x14\xFFFF";
		private const string DFA9_acceptS =
			"\x1\xFFFF\x1\x1\x1\x2\x12\xFFFF";
		private const string DFA9_specialS =
			"\x15\xFFFF";
		private static readonly string[] DFA9_transitionS =
			{
				"\x1\x2\x2\xFFFF\x1\x2\x6\xFFFF\x1\x2\x4\xFFFF\x1\x2\x7\xFFFF\x1\x2\x3"+
				"\xFFFF\x4\x2\x4\xFFFF\x1\x2\x1\xFFFF\x1\x2\x1\xFFFF\x1\x2\x3\xFFFF\x1"+
				"\x2\x6\xFFFF\x1\x2\x4\xFFFF\x1\x2\x1\x1\x2\xFFFF\x1\x2\x1\xFFFF\x2\x2"+
				"\x4\xFFFF\x1\x2",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA9_eot = DFA.UnpackEncodedString(DFA9_eotS);
		private static readonly short[] DFA9_eof = DFA.UnpackEncodedString(DFA9_eofS);
		private static readonly char[] DFA9_min = DFA.UnpackEncodedStringToUnsignedChars(DFA9_minS);
		private static readonly char[] DFA9_max = DFA.UnpackEncodedStringToUnsignedChars(DFA9_maxS);
		private static readonly short[] DFA9_accept = DFA.UnpackEncodedString(DFA9_acceptS);
		private static readonly short[] DFA9_special = DFA.UnpackEncodedString(DFA9_specialS);
		private static readonly short[][] DFA9_transition;

		static DFA9()
		{
			int numStates = DFA9_transitionS.Length;
			DFA9_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA9_transition[i] = DFA.UnpackEncodedString(DFA9_transitionS[i]);
			}
		}

		public DFA9( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 9;
			this.eot = DFA9_eot;
			this.eof = DFA9_eof;
			this.min = DFA9_min;
			this.max = DFA9_max;
			this.accept = DFA9_accept;
			this.special = DFA9_special;
			this.transition = DFA9_transition;
		}

		public override string Description { get { return "71:76: ( RPAREN !)?"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA12 : DFA
	{
		private const string DFA12_eotS =
			"\xB\xFFFF";
		private const string DFA12_eofS =
			"\xB\xFFFF";
		private const string DFA12_minS =
			"\x1\x22\xA\xFFFF";
		private const string DFA12_maxS =
			"\x1\x44\xA\xFFFF";
		private const string DFA12_acceptS =
			"\x1\xFFFF\x1\x1\x8\xFFFF\x1\x2";
		private const string DFA12_specialS =
			"\xB\xFFFF";
		private static readonly string[] DFA12_transitionS =
			{
				"\x1\x1\x1\xFFFF\x1\x1\x5\xFFFF\x1\x1\x1\xFFFF\x1\x1\x1\xFFFF\x1\x1\x3"+
				"\xFFFF\x1\x1\x6\xFFFF\x1\x1\x4\xFFFF\x1\x1\x3\xFFFF\x1\xA\x1\xFFFF\x1"+
				"\x1",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA12_eot = DFA.UnpackEncodedString(DFA12_eotS);
		private static readonly short[] DFA12_eof = DFA.UnpackEncodedString(DFA12_eofS);
		private static readonly char[] DFA12_min = DFA.UnpackEncodedStringToUnsignedChars(DFA12_minS);
		private static readonly char[] DFA12_max = DFA.UnpackEncodedStringToUnsignedChars(DFA12_maxS);
		private static readonly short[] DFA12_accept = DFA.UnpackEncodedString(DFA12_acceptS);
		private static readonly short[] DFA12_special = DFA.UnpackEncodedString(DFA12_specialS);
		private static readonly short[][] DFA12_transition;

		static DFA12()
		{
			int numStates = DFA12_transitionS.Length;
			DFA12_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA12_transition[i] = DFA.UnpackEncodedString(DFA12_transitionS[i]);
			}
		}

		public DFA12( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 12;
			this.eot = DFA12_eot;
			this.eof = DFA12_eof;
			this.min = DFA12_min;
			this.max = DFA12_max;
			this.accept = DFA12_accept;
			this.special = DFA12_special;
			this.transition = DFA12_transition;
		}

		public override string Description { get { return "85:4: ( expression )?"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA13 : DFA
	{
		private const string DFA13_eotS =
			"\x2E\xFFFF";
		private const string DFA13_eofS =
			"\x4\xFFFF\x1\x1\x29\xFFFF";
		private const string DFA13_minS =
			"\x1\x22\x3\xFFFF\x1\x5\x29\xFFFF";
		private const string DFA13_maxS =
			"\x1\x44\x3\xFFFF\x1\x4A\x29\xFFFF";
		private const string DFA13_acceptS =
			"\x1\xFFFF\x1\x1\xA\xFFFF\x1\x2\x21\xFFFF";
		private const string DFA13_specialS =
			"\x2E\xFFFF";
		private static readonly string[] DFA13_transitionS =
			{
				"\x1\x4\x1\xFFFF\x1\x1\x5\xFFFF\x1\x1\x1\xFFFF\x1\x1\x1\xFFFF\x1\x1\x3"+
				"\xFFFF\x1\x1\x6\xFFFF\x1\x1\x4\xFFFF\x1\x1\x5\xFFFF\x1\x1",
				"",
				"",
				"",
				"\x1\x1\x1\xC\x1\x1\x2\xFFFF\x1\x1\x3\xFFFF\x2\x1\x1\xFFFF\x1\x1\x2"+
				"\xFFFF\x1\x1\x1\xC\x1\x1\x2\xFFFF\x1\x1\x1\xFFFF\x1\x1\x2\xFFFF\x3\x1"+
				"\x1\xFFFF\x6\x1\x2\xFFFF\x1\x1\x1\xFFFF\x1\x1\x1\xC\x2\x1\x1\xC\x1\xFFFF"+
				"\x3\x1\x1\xFFFF\x2\x1\x1\xC\x1\x1\x1\xFFFF\x2\x1\x1\xFFFF\x2\x1\x2\xFFFF"+
				"\x4\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA13_eot = DFA.UnpackEncodedString(DFA13_eotS);
		private static readonly short[] DFA13_eof = DFA.UnpackEncodedString(DFA13_eofS);
		private static readonly char[] DFA13_min = DFA.UnpackEncodedStringToUnsignedChars(DFA13_minS);
		private static readonly char[] DFA13_max = DFA.UnpackEncodedStringToUnsignedChars(DFA13_maxS);
		private static readonly short[] DFA13_accept = DFA.UnpackEncodedString(DFA13_acceptS);
		private static readonly short[] DFA13_special = DFA.UnpackEncodedString(DFA13_specialS);
		private static readonly short[][] DFA13_transition;

		static DFA13()
		{
			int numStates = DFA13_transitionS.Length;
			DFA13_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA13_transition[i] = DFA.UnpackEncodedString(DFA13_transitionS[i]);
			}
		}

		public DFA13( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 13;
			this.eot = DFA13_eot;
			this.eof = DFA13_eof;
			this.min = DFA13_min;
			this.max = DFA13_max;
			this.accept = DFA13_accept;
			this.special = DFA13_special;
			this.transition = DFA13_transition;
		}

		public override string Description { get { return "94:1: expression : ( conditionalExpression | assignment );"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA15 : DFA
	{
		private const string DFA15_eotS =
			"\x1A\xFFFF";
		private const string DFA15_eofS =
			"\x1\x2\x19\xFFFF";
		private const string DFA15_minS =
			"\x1\x7\x19\xFFFF";
		private const string DFA15_maxS =
			"\x1\x4A\x19\xFFFF";
		private const string DFA15_acceptS =
			"\x1\xFFFF\x1\x1\x1\x2\x17\xFFFF";
		private const string DFA15_specialS =
			"\x1A\xFFFF";
		private static readonly string[] DFA15_transitionS =
			{
				"\x1\x2\x2\xFFFF\x1\x2\x3\xFFFF\x2\x2\x1\xFFFF\x1\x2\x4\xFFFF\x1\x2\x2"+
				"\xFFFF\x1\x2\x4\xFFFF\x1\x2\x3\xFFFF\x4\x2\x4\xFFFF\x1\x2\x1\xFFFF\x1"+
				"\x2\x1\xFFFF\x1\x2\x3\xFFFF\x1\x2\x6\xFFFF\x1\x2\x2\xFFFF\x1\x1\x1\xFFFF"+
				"\x2\x2\x2\xFFFF\x1\x2\x1\xFFFF\x2\x2\x1\xFFFF\x1\x2\x2\xFFFF\x1\x2",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA15_eot = DFA.UnpackEncodedString(DFA15_eotS);
		private static readonly short[] DFA15_eof = DFA.UnpackEncodedString(DFA15_eofS);
		private static readonly char[] DFA15_min = DFA.UnpackEncodedStringToUnsignedChars(DFA15_minS);
		private static readonly char[] DFA15_max = DFA.UnpackEncodedStringToUnsignedChars(DFA15_maxS);
		private static readonly short[] DFA15_accept = DFA.UnpackEncodedString(DFA15_acceptS);
		private static readonly short[] DFA15_special = DFA.UnpackEncodedString(DFA15_specialS);
		private static readonly short[][] DFA15_transition;

		static DFA15()
		{
			int numStates = DFA15_transitionS.Length;
			DFA15_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA15_transition[i] = DFA.UnpackEncodedString(DFA15_transitionS[i]);
			}
		}

		public DFA15( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 15;
			this.eot = DFA15_eot;
			this.eof = DFA15_eof;
			this.min = DFA15_min;
			this.max = DFA15_max;
			this.accept = DFA15_accept;
			this.special = DFA15_special;
			this.transition = DFA15_transition;
		}

		public override string Description { get { return "108:24: ( QUESTION ^ expression COLON ! expression )?"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA16 : DFA
	{
		private const string DFA16_eotS =
			"\x1B\xFFFF";
		private const string DFA16_eofS =
			"\x1\x1\x1A\xFFFF";
		private const string DFA16_minS =
			"\x1\x7\x1A\xFFFF";
		private const string DFA16_maxS =
			"\x1\x4A\x1A\xFFFF";
		private const string DFA16_acceptS =
			"\x1\xFFFF\x1\x2\x18\xFFFF\x1\x1";
		private const string DFA16_specialS =
			"\x1B\xFFFF";
		private static readonly string[] DFA16_transitionS =
			{
				"\x1\x1\x2\xFFFF\x1\x1\x3\xFFFF\x2\x1\x1\xFFFF\x1\x1\x4\xFFFF\x1\x1\x2"+
				"\xFFFF\x1\x1\x4\xFFFF\x1\x1\x3\xFFFF\x4\x1\x4\xFFFF\x1\x1\x1\xFFFF\x1"+
				"\x1\x1\xFFFF\x1\x1\x3\xFFFF\x1\x1\x3\xFFFF\x1\x1A\x2\xFFFF\x1\x1\x2"+
				"\xFFFF\x1\x1\x1\xFFFF\x2\x1\x2\xFFFF\x1\x1\x1\xFFFF\x2\x1\x1\xFFFF\x1"+
				"\x1\x2\xFFFF\x1\x1",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA16_eot = DFA.UnpackEncodedString(DFA16_eotS);
		private static readonly short[] DFA16_eof = DFA.UnpackEncodedString(DFA16_eofS);
		private static readonly char[] DFA16_min = DFA.UnpackEncodedStringToUnsignedChars(DFA16_minS);
		private static readonly char[] DFA16_max = DFA.UnpackEncodedStringToUnsignedChars(DFA16_maxS);
		private static readonly short[] DFA16_accept = DFA.UnpackEncodedString(DFA16_acceptS);
		private static readonly short[] DFA16_special = DFA.UnpackEncodedString(DFA16_specialS);
		private static readonly short[][] DFA16_transition;

		static DFA16()
		{
			int numStates = DFA16_transitionS.Length;
			DFA16_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA16_transition[i] = DFA.UnpackEncodedString(DFA16_transitionS[i]);
			}
		}

		public DFA16( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 16;
			this.eot = DFA16_eot;
			this.eof = DFA16_eof;
			this.min = DFA16_min;
			this.max = DFA16_max;
			this.accept = DFA16_accept;
			this.special = DFA16_special;
			this.transition = DFA16_transition;
		}

		public override string Description { get { return "()* loopback of 112:25: ( OR ^ logicalAndExpression )*"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA17 : DFA
	{
		private const string DFA17_eotS =
			"\x1C\xFFFF";
		private const string DFA17_eofS =
			"\x1\x1\x1B\xFFFF";
		private const string DFA17_minS =
			"\x1\x5\x1B\xFFFF";
		private const string DFA17_maxS =
			"\x1\x4A\x1B\xFFFF";
		private const string DFA17_acceptS =
			"\x1\xFFFF\x1\x2\x19\xFFFF\x1\x1";
		private const string DFA17_specialS =
			"\x1C\xFFFF";
		private static readonly string[] DFA17_transitionS =
			{
				"\x1\x1B\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1\x3\xFFFF\x2\x1\x1\xFFFF\x1\x1"+
				"\x4\xFFFF\x1\x1\x2\xFFFF\x1\x1\x4\xFFFF\x1\x1\x3\xFFFF\x4\x1\x4\xFFFF"+
				"\x1\x1\x1\xFFFF\x1\x1\x1\xFFFF\x1\x1\x3\xFFFF\x1\x1\x3\xFFFF\x1\x1\x2"+
				"\xFFFF\x1\x1\x2\xFFFF\x1\x1\x1\xFFFF\x2\x1\x2\xFFFF\x1\x1\x1\xFFFF\x2"+
				"\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA17_eot = DFA.UnpackEncodedString(DFA17_eotS);
		private static readonly short[] DFA17_eof = DFA.UnpackEncodedString(DFA17_eofS);
		private static readonly char[] DFA17_min = DFA.UnpackEncodedStringToUnsignedChars(DFA17_minS);
		private static readonly char[] DFA17_max = DFA.UnpackEncodedStringToUnsignedChars(DFA17_maxS);
		private static readonly short[] DFA17_accept = DFA.UnpackEncodedString(DFA17_acceptS);
		private static readonly short[] DFA17_special = DFA.UnpackEncodedString(DFA17_specialS);
		private static readonly short[][] DFA17_transition;

		static DFA17()
		{
			int numStates = DFA17_transitionS.Length;
			DFA17_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA17_transition[i] = DFA.UnpackEncodedString(DFA17_transitionS[i]);
			}
		}

		public DFA17( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 17;
			this.eot = DFA17_eot;
			this.eof = DFA17_eof;
			this.min = DFA17_min;
			this.max = DFA17_max;
			this.accept = DFA17_accept;
			this.special = DFA17_special;
			this.transition = DFA17_transition;
		}

		public override string Description { get { return "()* loopback of 116:25: ( AND ^ relationalExpression )*"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA19 : DFA
	{
		private const string DFA19_eotS =
			"\xA\xFFFF";
		private const string DFA19_eofS =
			"\xA\xFFFF";
		private const string DFA19_minS =
			"\x1\x22\x9\xFFFF";
		private const string DFA19_maxS =
			"\x1\x44\x9\xFFFF";
		private const string DFA19_acceptS =
			"\x1\xFFFF\x1\x1\x7\xFFFF\x1\x2";
		private const string DFA19_specialS =
			"\xA\xFFFF";
		private static readonly string[] DFA19_transitionS =
			{
				"\x1\x1\x1\xFFFF\x1\x1\x5\xFFFF\x1\x1\x1\xFFFF\x1\x1\x1\xFFFF\x1\x1\x3"+
				"\xFFFF\x1\x9\x6\xFFFF\x1\x1\x4\xFFFF\x1\x1\x5\xFFFF\x1\x1",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA19_eot = DFA.UnpackEncodedString(DFA19_eotS);
		private static readonly short[] DFA19_eof = DFA.UnpackEncodedString(DFA19_eofS);
		private static readonly char[] DFA19_min = DFA.UnpackEncodedStringToUnsignedChars(DFA19_minS);
		private static readonly char[] DFA19_max = DFA.UnpackEncodedStringToUnsignedChars(DFA19_maxS);
		private static readonly short[] DFA19_accept = DFA.UnpackEncodedString(DFA19_acceptS);
		private static readonly short[] DFA19_special = DFA.UnpackEncodedString(DFA19_specialS);
		private static readonly short[][] DFA19_transition;

		static DFA19()
		{
			int numStates = DFA19_transitionS.Length;
			DFA19_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA19_transition[i] = DFA.UnpackEncodedString(DFA19_transitionS[i]);
			}
		}

		public DFA19( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 19;
			this.eot = DFA19_eot;
			this.eof = DFA19_eof;
			this.min = DFA19_min;
			this.max = DFA19_max;
			this.accept = DFA19_accept;
			this.special = DFA19_special;
			this.transition = DFA19_transition;
		}

		public override string Description { get { return "119:1: relationalExpression : ( additiveExpression ( relationalOperator ^ additiveExpression )? | NOT ^ relationalExpression );"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA18 : DFA
	{
		private const string DFA18_eotS =
			"\x1D\xFFFF";
		private const string DFA18_eofS =
			"\x1\x2\x1C\xFFFF";
		private const string DFA18_minS =
			"\x1\x5\x1C\xFFFF";
		private const string DFA18_maxS =
			"\x1\x4A\x1C\xFFFF";
		private const string DFA18_acceptS =
			"\x1\xFFFF\x1\x1\x1\x2\x1A\xFFFF";
		private const string DFA18_specialS =
			"\x1D\xFFFF";
		private static readonly string[] DFA18_transitionS =
			{
				"\x1\x2\x1\xFFFF\x1\x2\x2\xFFFF\x1\x2\x3\xFFFF\x2\x2\x1\xFFFF\x1\x2\x4"+
				"\xFFFF\x1\x2\x2\xFFFF\x1\x2\x1\xFFFF\x1\x1\x2\xFFFF\x1\x2\x2\x1\x1\xFFFF"+
				"\x4\x2\x2\x1\x2\xFFFF\x1\x2\x1\xFFFF\x1\x2\x1\xFFFF\x1\x2\x3\xFFFF\x1"+
				"\x2\x2\x1\x1\xFFFF\x1\x2\x2\xFFFF\x1\x2\x2\xFFFF\x1\x2\x1\xFFFF\x2\x2"+
				"\x2\xFFFF\x1\x2\x1\xFFFF\x2\x2\x1\xFFFF\x1\x2\x2\xFFFF\x1\x2",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA18_eot = DFA.UnpackEncodedString(DFA18_eotS);
		private static readonly short[] DFA18_eof = DFA.UnpackEncodedString(DFA18_eofS);
		private static readonly char[] DFA18_min = DFA.UnpackEncodedStringToUnsignedChars(DFA18_minS);
		private static readonly char[] DFA18_max = DFA.UnpackEncodedStringToUnsignedChars(DFA18_maxS);
		private static readonly short[] DFA18_accept = DFA.UnpackEncodedString(DFA18_acceptS);
		private static readonly short[] DFA18_special = DFA.UnpackEncodedString(DFA18_specialS);
		private static readonly short[][] DFA18_transition;

		static DFA18()
		{
			int numStates = DFA18_transitionS.Length;
			DFA18_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA18_transition[i] = DFA.UnpackEncodedString(DFA18_transitionS[i]);
			}
		}

		public DFA18( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 18;
			this.eot = DFA18_eot;
			this.eof = DFA18_eof;
			this.min = DFA18_min;
			this.max = DFA18_max;
			this.accept = DFA18_accept;
			this.special = DFA18_special;
			this.transition = DFA18_transition;
		}

		public override string Description { get { return "120:23: ( relationalOperator ^ additiveExpression )?"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA20 : DFA
	{
		private const string DFA20_eotS =
			"\x26\xFFFF";
		private const string DFA20_eofS =
			"\x1\x1\x25\xFFFF";
		private const string DFA20_minS =
			"\x1\x5\xD\xFFFF\x1\x22\xF\xFFFF\x8\x0";
		private const string DFA20_maxS =
			"\x1\x4A\xD\xFFFF\x1\x44\xF\xFFFF\x8\x0";
		private const string DFA20_acceptS =
			"\x1\xFFFF\x1\x2\x1B\xFFFF\x1\x1\x8\xFFFF";
		private const string DFA20_specialS =
			"\x1E\xFFFF\x1\x0\x1\x1\x1\x2\x1\x3\x1\x4\x1\x5\x1\x6\x1\x7";
		private static readonly string[] DFA20_transitionS =
			{
				"\x1\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1\x3\xFFFF\x2\x1\x1\xFFFF\x1\x1\x4"+
				"\xFFFF\x1\x1\x2\xFFFF\x1\x1\x1\xFFFF\x1\x1\x2\xFFFF\x3\x1\x1\xFFFF\x6"+
				"\x1\x2\xFFFF\x1\x1\x1\xFFFF\x1\xE\x1\xFFFF\x1\x1\x3\xFFFF\x3\x1\x1\xFFFF"+
				"\x1\x1\x1\x1D\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1\x1\xFFFF\x2\x1\x2\xFFFF"+
				"\x1\x1\x1\xFFFF\x2\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"\x1\x21\x1\xFFFF\x1\x1E\x5\xFFFF\x1\x20\x1\xFFFF\x1\x24\x1\xFFFF\x1"+
				"\x23\xA\xFFFF\x1\x22\x4\xFFFF\x1\x1F\x5\xFFFF\x1\x25",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"\x1\xFFFF",
				"\x1\xFFFF",
				"\x1\xFFFF",
				"\x1\xFFFF",
				"\x1\xFFFF",
				"\x1\xFFFF",
				"\x1\xFFFF",
				"\x1\xFFFF"
			};

		private static readonly short[] DFA20_eot = DFA.UnpackEncodedString(DFA20_eotS);
		private static readonly short[] DFA20_eof = DFA.UnpackEncodedString(DFA20_eofS);
		private static readonly char[] DFA20_min = DFA.UnpackEncodedStringToUnsignedChars(DFA20_minS);
		private static readonly char[] DFA20_max = DFA.UnpackEncodedStringToUnsignedChars(DFA20_maxS);
		private static readonly short[] DFA20_accept = DFA.UnpackEncodedString(DFA20_acceptS);
		private static readonly short[] DFA20_special = DFA.UnpackEncodedString(DFA20_specialS);
		private static readonly short[][] DFA20_transition;

		static DFA20()
		{
			int numStates = DFA20_transitionS.Length;
			DFA20_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA20_transition[i] = DFA.UnpackEncodedString(DFA20_transitionS[i]);
			}
		}

		public DFA20( BaseRecognizer recognizer, SpecialStateTransitionHandler specialStateTransition )
			: base(specialStateTransition)
		{
			this.recognizer = recognizer;
			this.decisionNumber = 20;
			this.eot = DFA20_eot;
			this.eof = DFA20_eof;
			this.min = DFA20_min;
			this.max = DFA20_max;
			this.accept = DFA20_accept;
			this.special = DFA20_special;
			this.transition = DFA20_transition;
		}

		public override string Description { get { return "()* loopback of 125:29: ( additiveOperator ^ multiplicativeExpression )*"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private int SpecialStateTransition20(DFA dfa, int s, IIntStream _input)
	{
		ITokenStream input = (ITokenStream)_input;
		int _s = s;
		s = -1;
		int LA20_1 = input.LA(1);
		int index20_1 = input.Index;
		switch (_s)
		{
		case 0:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred31_KScript_fragment))) {s = 29;}

				else if ((true)) {s = 1;}

				input.Seek(index20_1);
				break;
			}
		case 1:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred31_KScript_fragment))) {s = 29;}

				else if ((true)) {s = 1;}

				input.Seek(index20_1);
				break;
			}
		case 2:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred31_KScript_fragment))) {s = 29;}

				else if ((true)) {s = 1;}

				input.Seek(index20_1);
				break;
			}
		case 3:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred31_KScript_fragment))) {s = 29;}

				else if ((true)) {s = 1;}

				input.Seek(index20_1);
				break;
			}
		case 4:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred31_KScript_fragment))) {s = 29;}

				else if ((true)) {s = 1;}

				input.Seek(index20_1);
				break;
			}
		case 5:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred31_KScript_fragment))) {s = 29;}

				else if ((true)) {s = 1;}

				input.Seek(index20_1);
				break;
			}
		case 6:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred31_KScript_fragment))) {s = 29;}

				else if ((true)) {s = 1;}

				input.Seek(index20_1);
				break;
			}
		case 7:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred31_KScript_fragment))) {s = 29;}

				else if ((true)) {s = 1;}

				input.Seek(index20_1);
				break;
			}

		default:
			break;
		}

		if (s >= 0)
			return s;

		if (state.backtracking > 0) {state.failed=true; return -1;}
		NoViableAltException nvae = new NoViableAltException(dfa.Description, 20, _s, input);
		dfa.Error(nvae);
		throw nvae;
	}
	private class DFA21 : DFA
	{
		private const string DFA21_eotS =
			"\x1F\xFFFF";
		private const string DFA21_eofS =
			"\x1\x1\x1E\xFFFF";
		private const string DFA21_minS =
			"\x1\x5\x1E\xFFFF";
		private const string DFA21_maxS =
			"\x1\x4A\x1E\xFFFF";
		private const string DFA21_acceptS =
			"\x1\xFFFF\x1\x2\x1C\xFFFF\x1\x1";
		private const string DFA21_specialS =
			"\x1F\xFFFF";
		private static readonly string[] DFA21_transitionS =
			{
				"\x1\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1\x3\xFFFF\x2\x1\x1\xFFFF\x1\x1\x2"+
				"\xFFFF\x1\x1E\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1\x1\xFFFF\x1\x1\x2\xFFFF"+
				"\x3\x1\x1\xFFFF\x6\x1\x2\xFFFF\x1\x1\x1\xFFFF\x1\x1\x1\xFFFF\x1\x1\x1"+
				"\x1E\x2\xFFFF\x3\x1\x1\xFFFF\x2\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1\x1"+
				"\xFFFF\x2\x1\x2\xFFFF\x1\x1\x1\x1E\x2\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1"+
				"\x1",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA21_eot = DFA.UnpackEncodedString(DFA21_eotS);
		private static readonly short[] DFA21_eof = DFA.UnpackEncodedString(DFA21_eofS);
		private static readonly char[] DFA21_min = DFA.UnpackEncodedStringToUnsignedChars(DFA21_minS);
		private static readonly char[] DFA21_max = DFA.UnpackEncodedStringToUnsignedChars(DFA21_maxS);
		private static readonly short[] DFA21_accept = DFA.UnpackEncodedString(DFA21_acceptS);
		private static readonly short[] DFA21_special = DFA.UnpackEncodedString(DFA21_specialS);
		private static readonly short[][] DFA21_transition;

		static DFA21()
		{
			int numStates = DFA21_transitionS.Length;
			DFA21_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA21_transition[i] = DFA.UnpackEncodedString(DFA21_transitionS[i]);
			}
		}

		public DFA21( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 21;
			this.eot = DFA21_eot;
			this.eof = DFA21_eof;
			this.min = DFA21_min;
			this.max = DFA21_max;
			this.accept = DFA21_accept;
			this.special = DFA21_special;
			this.transition = DFA21_transition;
		}

		public override string Description { get { return "()* loopback of 133:20: ( multiplicativeOperator ^ powerExpression )*"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	private class DFA22 : DFA
	{
		private const string DFA22_eotS =
			"\x20\xFFFF";
		private const string DFA22_eofS =
			"\x1\x1\x1F\xFFFF";
		private const string DFA22_minS =
			"\x1\x5\x1F\xFFFF";
		private const string DFA22_maxS =
			"\x1\x4A\x1F\xFFFF";
		private const string DFA22_acceptS =
			"\x1\xFFFF\x1\x2\x1D\xFFFF\x1\x1";
		private const string DFA22_specialS =
			"\x20\xFFFF";
		private static readonly string[] DFA22_transitionS =
			{
				"\x1\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1\x3\xFFFF\x2\x1\x1\xFFFF\x1\x1\x2"+
				"\xFFFF\x1\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1\x1\xFFFF\x1\x1\x2\xFFFF\x3"+
				"\x1\x1\xFFFF\x6\x1\x2\xFFFF\x1\x1\x1\xFFFF\x1\x1\x1\xFFFF\x2\x1\x2\xFFFF"+
				"\x3\x1\x1\xFFFF\x2\x1\x1\xFFFF\x1\x1\x1\xFFFF\x1\x1F\x1\x1\x1\xFFFF"+
				"\x2\x1\x2\xFFFF\x4\x1\x1\xFFFF\x1\x1\x2\xFFFF\x1\x1",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA22_eot = DFA.UnpackEncodedString(DFA22_eotS);
		private static readonly short[] DFA22_eof = DFA.UnpackEncodedString(DFA22_eofS);
		private static readonly char[] DFA22_min = DFA.UnpackEncodedStringToUnsignedChars(DFA22_minS);
		private static readonly char[] DFA22_max = DFA.UnpackEncodedStringToUnsignedChars(DFA22_maxS);
		private static readonly short[] DFA22_accept = DFA.UnpackEncodedString(DFA22_acceptS);
		private static readonly short[] DFA22_special = DFA.UnpackEncodedString(DFA22_specialS);
		private static readonly short[][] DFA22_transition;

		static DFA22()
		{
			int numStates = DFA22_transitionS.Length;
			DFA22_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA22_transition[i] = DFA.UnpackEncodedString(DFA22_transitionS[i]);
			}
		}

		public DFA22( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 22;
			this.eot = DFA22_eot;
			this.eof = DFA22_eof;
			this.min = DFA22_min;
			this.max = DFA22_max;
			this.accept = DFA22_accept;
			this.special = DFA22_special;
			this.transition = DFA22_transition;
		}

		public override string Description { get { return "()* loopback of 144:22: ( POWER ^ primaryExpression )*"; } }

		public override void Error(NoViableAltException nvae)
		{
			DebugRecognitionException(nvae);
		}
	}

	// tables of DFA23; its constructor, Description and Error are in KScriptParser.2.cs
	partial class DFA23
	{
		private const string DFA23_eotS =
			"\x25\xFFFF";
		private const string DFA23_eofS =
			"\x1\xFFFF\x1\x6\x23\xFFFF";
		private const string DFA23_minS =
			"\x1\x22\x1\x5\x2\xFFFF\x2\x0\x1F\xFFFF";
		private const string DFA23_maxS =
			"\x1\x39\x1\x4A\x2\xFFFF\x2\x0\x1F\xFFFF";
		private const string DFA23_acceptS =
			"\x2\xFFFF\x1\x2\x1\x4\x2\xFFFF\x1\x5\x1C\xFFFF\x1\x1\x1\x3";
		private const string DFA23_specialS =
			"\x4\xFFFF\x1\x0\x1\x1\x1F\xFFFF";
		private static readonly string[] DFA23_transitionS =
			{
				"\x1\x1\xB\xFFFF\x1\x3\xA\xFFFF\x1\x2",
				"\x1\x6\x1\xFFFF\x1\x6\x2\xFFFF\x1\x6\x3\xFFFF\x2\x6\x1\xFFFF\x1\x6"+
				"\x2\xFFFF\x1\x6\x1\xFFFF\x1\x6\x2\xFFFF\x1\x6\x1\xFFFF\x1\x6\x2\xFFFF"+
				"\x3\x6\x1\xFFFF\x6\x6\x2\xFFFF\x1\x6\x1\xFFFF\x1\x6\x1\xFFFF\x1\x5\x1"+
				"\x6\x2\xFFFF\x3\x6\x1\xFFFF\x2\x6\x1\xFFFF\x1\x4\x1\xFFFF\x2\x6\x1\xFFFF"+
				"\x2\x6\x2\xFFFF\x4\x6\x1\xFFFF\x1\x6\x2\xFFFF\x1\x6",
				"",
				"",
				"\x1\xFFFF",
				"\x1\xFFFF",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};

		private static readonly short[] DFA23_eot = DFA.UnpackEncodedString(DFA23_eotS);
		private static readonly short[] DFA23_eof = DFA.UnpackEncodedString(DFA23_eofS);
		private static readonly char[] DFA23_min = DFA.UnpackEncodedStringToUnsignedChars(DFA23_minS);
		private static readonly char[] DFA23_max = DFA.UnpackEncodedStringToUnsignedChars(DFA23_maxS);
		private static readonly short[] DFA23_accept = DFA.UnpackEncodedString(DFA23_acceptS);
		private static readonly short[] DFA23_special = DFA.UnpackEncodedString(DFA23_specialS);
		private static readonly short[][] DFA23_transition;

		static DFA23()
		{
			int numStates = DFA23_transitionS.Length;
			DFA23_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA23_transition[i] = DFA.UnpackEncodedString(DFA23_transitionS[i]);
			}
		}
	}

	private int SpecialStateTransition23(DFA dfa, int s, IIntStream _input)
	{
		ITokenStream input = (ITokenStream)_input;
		int _s = s;
		s = -1;
		int LA23_1 = input.LA(1);
		int index23_1 = input.Index;
		switch (_s)
		{
		case 0:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred37_KScript_fragment))) {s = 35;}

				else if ((true)) {s = 6;}

				input.Seek(index23_1);
				break;
			}
		case 1:
			{
				input.Rewind();
				if ((EvaluatePredicate(synpred39_KScript_fragment))) {s = 36;}

				else if ((true)) {s = 6;}

				input.Seek(index23_1);
				break;
			}

		default:
			break;
		}

		if (s >= 0)
			return s;

		if (state.backtracking > 0) {state.failed=true; return -1;}
		NoViableAltException nvae = new NoViableAltException(dfa.Description, 23, _s, input);
		dfa.Error(nvae);
		throw nvae;
	}

	#endregion DFA
}

} // namespace KScript
