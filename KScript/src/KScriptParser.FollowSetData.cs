using System.Collections.Generic;
using Antlr.Runtime.Tree;
using Antlr.Runtime.Debug;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;

using Antlr.Runtime;
using System;

namespace  KScript 
{
public partial 	class KScriptParser : Parser 
{
		#region Follow sets
		static partial class Follow 
		{
		    /// <summary>
		    /// Runs once, before the first use of any Follow member, so every set exists before the
		    /// parser reads its first token. Each BitSet holds the token types the parser expects
		    /// after the named element, and ANTLR uses it when recovering from a syntax error.
		    /// </summary>
		    static Follow()
		    {
		        // Each line assigns a fresh array, so no two sets share storage, even where their
		        // contents are equal.
		        ulong[] data;
		        // Names read element_in_rule plus a number. The number tells apart the places
		        // where a rule matches the same element, and the parser refers to each field by
		        // this exact name.
		        data = new ulong[2]{4757019724162925696UL, 1076UL}; _statement_in_program100 = new BitSet(data);
		        // Array word i covers token types 64*i to 64*i+63, and bit n of that word stands
		        // for type 64*i+n. A one-word array names no type above 63.
		        data = new ulong[1]{2UL}; _EOF_in_program103 = new BitSet(data);
		        data = new ulong[2]{7062862733376619648UL, 1076UL}; _LCURLY_in_blockStatement114 = new BitSet(data);
		        // Same contents as the set after LCURLY: at either point the block may go on with
		        // another statement or close.
		        data = new ulong[2]{7062862733376619648UL, 1076UL}; _statement_in_blockStatement117 = new BitSet(data);
		        data = new ulong[1]{2UL}; _RCURLY_in_blockStatement120 = new BitSet(data);
		        data = new ulong[1]{2UL}; _expressionStatement_in_statement136 = new BitSet(data);
		        data = new ulong[1]{2UL}; _ifStatement_in_statement141 = new BitSet(data);
		        data = new ulong[1]{2UL}; _blockStatement_in_statement146 = new BitSet(data);
		        data = new ulong[1]{2UL}; _switchStatement_in_statement151 = new BitSet(data);
		        data = new ulong[1]{2UL}; _whileStatement_in_statement156 = new BitSet(data);
		        data = new ulong[1]{2UL}; _forStatement_in_statement161 = new BitSet(data);
		        data = new ulong[1]{2UL}; _continueStatement_in_statement166 = new BitSet(data);
		        data = new ulong[1]{2UL}; _breakStatement_in_statement171 = new BitSet(data);
		        data = new ulong[1]{2UL}; _extendedStatement_in_statement176 = new BitSet(data);
		        data = new ulong[1]{17179869184UL}; _AT_in_extendedStatement187 = new BitSet(data);
		        data = new ulong[2]{4398046511104UL, 4UL}; _IDENTIFIER_in_extendedStatement190 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _LPAREN_in_extendedStatement193 = new BitSet(data);
		        // The two expression sets of the argument list are equal, as are the sets after
		        // LPAREN and after COMMA, because every argument is preceded and followed alike.
		        data = new ulong[1]{9223372036854808576UL}; _expression_in_extendedStatement196 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _COMMA_in_extendedStatement199 = new BitSet(data);
		        data = new ulong[1]{9223372036854808576UL}; _expression_in_extendedStatement202 = new BitSet(data);
		        // The first word is zero, so only token types above 63 may follow here.
		        data = new ulong[2]{0UL, 4UL}; _RPAREN_in_extendedStatement206 = new BitSet(data);
		        data = new ulong[1]{2UL}; _SEMICOLON_in_extendedStatement211 = new BitSet(data);
		        data = new ulong[2]{0UL, 4UL}; _BREAK_in_breakStatement223 = new BitSet(data);
		        data = new ulong[1]{2UL}; _SEMICOLON_in_breakStatement225 = new BitSet(data);
		        data = new ulong[2]{0UL, 4UL}; _CONTINUE_in_continueStatement237 = new BitSet(data);
		        data = new ulong[1]{2UL}; _SEMICOLON_in_continueStatement239 = new BitSet(data);
		        data = new ulong[1]{4398046511104UL}; _IF_in_ifStatement251 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _LPAREN_in_ifStatement254 = new BitSet(data);
		        data = new ulong[1]{9223372036854775808UL}; _expression_in_ifStatement257 = new BitSet(data);
		        data = new ulong[2]{4757019724162925696UL, 1076UL}; _RPAREN_in_ifStatement259 = new BitSet(data);
		        data = new ulong[1]{67108866UL}; _statement_in_ifStatement262 = new BitSet(data);
		        data = new ulong[1]{2UL}; _elseStatement_in_ifStatement264 = new BitSet(data);
		        data = new ulong[2]{4757019724162925696UL, 1076UL}; _ELSE_in_elseStatement288 = new BitSet(data);
		        data = new ulong[1]{2UL}; _statement_in_elseStatement291 = new BitSet(data);
		        data = new ulong[1]{4398046511104UL}; _WHILE_in_whileStatement303 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _LPAREN_in_whileStatement306 = new BitSet(data);
		        data = new ulong[1]{9223372036854775808UL}; _expression_in_whileStatement309 = new BitSet(data);
		        data = new ulong[2]{4757019724162925696UL, 1076UL}; _RPAREN_in_whileStatement311 = new BitSet(data);
		        data = new ulong[1]{2UL}; _statement_in_whileStatement314 = new BitSet(data);
		        data = new ulong[2]{4757019724162925696UL, 1076UL}; _DO_in_whileStatement319 = new BitSet(data);
		        // Here the loop body is followed by the WHILE matched at 324, so this set differs
		        // from the one after the while loop's body.
		        data = new ulong[2]{0UL, 1024UL}; _statement_in_whileStatement322 = new BitSet(data);
		        data = new ulong[1]{4398046511104UL}; _WHILE_in_whileStatement324 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _LPAREN_in_whileStatement327 = new BitSet(data);
		        data = new ulong[1]{9223372036854775808UL}; _expression_in_whileStatement330 = new BitSet(data);
		        data = new ulong[1]{2UL}; _RPAREN_in_whileStatement332 = new BitSet(data);
		        data = new ulong[1]{4415226380288UL}; _FOR_in_forStatement344 = new BitSet(data);
		        data = new ulong[1]{17179869184UL}; _LPAREN_in_forStatement348 = new BitSet(data);
		        data = new ulong[1]{64UL}; _IDENTIFIER_in_forStatement353 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _ASSIGN_in_forStatement355 = new BitSet(data);
		        data = new ulong[2]{33554432UL, 128UL}; _expression_in_forStatement358 = new BitSet(data);
		        // A _set_ name is the follow set after matching one of several tokens, not one
		        // named token.
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _set_in_forStatement360 = new BitSet(data);
		        data = new ulong[2]{13980391761017701504UL, 1076UL}; _expression_in_forStatement369 = new BitSet(data);
		        data = new ulong[2]{4757019724162925696UL, 1076UL}; _RPAREN_in_forStatement372 = new BitSet(data);
		        data = new ulong[1]{2UL}; _statement_in_forStatement377 = new BitSet(data);
		        data = new ulong[1]{4398046511104UL}; _SWITCH_in_switchStatement388 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _LPAREN_in_switchStatement391 = new BitSet(data);
		        data = new ulong[1]{9223372036854775808UL}; _expression_in_switchStatement394 = new BitSet(data);
		        data = new ulong[1]{137438953472UL}; _RPAREN_in_switchStatement396 = new BitSet(data);
		        data = new ulong[1]{2305843009213958144UL}; _LCURLY_in_switchStatement399 = new BitSet(data);
		        data = new ulong[1]{2305843009213958144UL}; _caseStatement_in_switchStatement402 = new BitSet(data);
		        data = new ulong[1]{2UL}; _RCURLY_in_switchStatement405 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _CASE_in_caseStatement417 = new BitSet(data);
		        data = new ulong[1]{16384UL}; _expression_in_caseStatement420 = new BitSet(data);
		        data = new ulong[2]{4757019724162925696UL, 1076UL}; _COLON_in_caseStatement422 = new BitSet(data);
		        data = new ulong[1]{2UL}; _statement_in_caseStatement425 = new BitSet(data);
		        data = new ulong[1]{16384UL}; _DEFAULT_in_caseStatement430 = new BitSet(data);
		        data = new ulong[2]{4757019724162925696UL, 1076UL}; _COLON_in_caseStatement433 = new BitSet(data);
		        data = new ulong[1]{2UL}; _statement_in_caseStatement436 = new BitSet(data);
		        data = new ulong[2]{0UL, 4UL}; _expression_in_expressionStatement448 = new BitSet(data);
		        data = new ulong[1]{2UL}; _SEMICOLON_in_expressionStatement451 = new BitSet(data);
		        data = new ulong[1]{2UL}; _conditionalExpression_in_expression467 = new BitSet(data);
		        data = new ulong[1]{2UL}; _assignment_in_expression472 = new BitSet(data);
		        data = new ulong[1]{64UL}; _IDENTIFIER_in_assignment483 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _ASSIGN_in_assignment485 = new BitSet(data);
		        data = new ulong[1]{2UL}; _expression_in_assignment488 = new BitSet(data);
		        data = new ulong[1]{72057594037927936UL}; _IDENTIFIER_in_assignment493 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _PLUSASSIGN_in_assignment495 = new BitSet(data);
		        data = new ulong[1]{2UL}; _expression_in_assignment498 = new BitSet(data);
		        data = new ulong[1]{35184372088832UL}; _IDENTIFIER_in_assignment503 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _MINUSASSIGN_in_assignment505 = new BitSet(data);
		        data = new ulong[1]{2UL}; _expression_in_assignment508 = new BitSet(data);
		        data = new ulong[1]{281474976710656UL}; _IDENTIFIER_in_assignment513 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _MULTASSIGN_in_assignment515 = new BitSet(data);
		        data = new ulong[1]{2UL}; _expression_in_assignment518 = new BitSet(data);
		        data = new ulong[1]{2097152UL}; _IDENTIFIER_in_assignment523 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _DIVIDEASSIGN_in_assignment525 = new BitSet(data);
		        data = new ulong[1]{2UL}; _expression_in_assignment528 = new BitSet(data);
		        data = new ulong[1]{1152921504606846978UL}; _logicalOrExpression_in_conditionalExpression539 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _QUESTION_in_conditionalExpression542 = new BitSet(data);
		        data = new ulong[1]{16384UL}; _expression_in_conditionalExpression545 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _COLON_in_conditionalExpression547 = new BitSet(data);
		        data = new ulong[1]{2UL}; _expression_in_conditionalExpression550 = new BitSet(data);
		        data = new ulong[1]{18014398509481986UL}; _logicalAndExpression_in_logicalOrExpression563 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _OR_in_logicalOrExpression566 = new BitSet(data);
		        data = new ulong[1]{18014398509481986UL}; _logicalAndExpression_in_logicalOrExpression569 = new BitSet(data);
		        data = new ulong[1]{34UL}; _relationalExpression_in_logicalAndExpression582 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _AND_in_logicalAndExpression585 = new BitSet(data);
		        data = new ulong[1]{34UL}; _relationalExpression_in_logicalAndExpression588 = new BitSet(data);
		        data = new ulong[1]{6756230651445250UL}; _additiveExpression_in_relationalExpression601 = new BitSet(data);
		        data = new ulong[2]{4755893651379322880UL, 16UL}; _relationalOperator_in_relationalExpression604 = new BitSet(data);
		        data = new ulong[1]{2UL}; _additiveExpression_in_relationalExpression607 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _NOT_in_relationalExpression614 = new BitSet(data);
		        data = new ulong[1]{2UL}; _relationalExpression_in_relationalExpression617 = new BitSet(data);
		        data = new ulong[1]{36046389205008386UL}; _multiplicativeExpression_in_additiveExpression628 = new BitSet(data);
		        data = new ulong[2]{4755893651379322880UL, 16UL}; _additiveOperator_in_additiveExpression631 = new BitSet(data);
		        data = new ulong[1]{36046389205008386UL}; _multiplicativeExpression_in_additiveExpression634 = new BitSet(data);
		        // The operator rules match a token set too, hence _set_ here and below.
		        data = new ulong[1]{2UL}; _set_in_additiveOperator647 = new BitSet(data);
		        data = new ulong[2]{140737489403906UL, 8UL}; _powerExpression_in_multiplicativeExpression664 = new BitSet(data);
		        data = new ulong[2]{4755893651379322880UL, 16UL}; _multiplicativeOperator_in_multiplicativeExpression667 = new BitSet(data);
		        data = new ulong[2]{140737489403906UL, 8UL}; _powerExpression_in_multiplicativeExpression670 = new BitSet(data);
		        data = new ulong[1]{2UL}; _set_in_multiplicativeOperator683 = new BitSet(data);
		        data = new ulong[1]{576460752303423490UL}; _primaryExpression_in_powerExpression707 = new BitSet(data);
		        data = new ulong[2]{4755893651379322880UL, 16UL}; _POWER_in_powerExpression710 = new BitSet(data);
		        data = new ulong[1]{576460752303423490UL}; _primaryExpression_in_powerExpression713 = new BitSet(data);
		        data = new ulong[1]{144115188075855872UL}; _IDENTIFIER_in_selfExpression726 = new BitSet(data);
		        data = new ulong[1]{2UL}; _PLUSPLUS_in_selfExpression729 = new BitSet(data);
		        data = new ulong[1]{17179869184UL}; _PLUSPLUS_in_selfExpression734 = new BitSet(data);
		        data = new ulong[1]{2UL}; _IDENTIFIER_in_selfExpression737 = new BitSet(data);
		        data = new ulong[1]{70368744177664UL}; _IDENTIFIER_in_selfExpression742 = new BitSet(data);
		        data = new ulong[1]{2UL}; _MINUSMINUS_in_selfExpression745 = new BitSet(data);
		        data = new ulong[1]{17179869184UL}; _MINUSMINUS_in_selfExpression750 = new BitSet(data);
		        data = new ulong[1]{2UL}; _IDENTIFIER_in_selfExpression753 = new BitSet(data);
		        data = new ulong[1]{2UL}; _IDENTIFIER_in_selfExpression758 = new BitSet(data);
		        data = new ulong[1]{2UL}; _INT_in_primaryExpression771 = new BitSet(data);
		        data = new ulong[1]{2UL}; _REAL_in_primaryExpression776 = new BitSet(data);
		        data = new ulong[2]{4757019551286165504UL, 16UL}; _LPAREN_in_primaryExpression781 = new BitSet(data);
		        data = new ulong[1]{9223372036854775808UL}; _expression_in_primaryExpression784 = new BitSet(data);
		        data = new ulong[1]{2UL}; _RPAREN_in_primaryExpression786 = new BitSet(data);
		        data = new ulong[1]{2UL}; _selfExpression_in_primaryExpression792 = new BitSet(data);
		        data = new ulong[2]{4755893651379322880UL, 16UL}; _MINUS_in_primaryExpression797 = new BitSet(data);
		        data = new ulong[1]{2UL}; _primaryExpression_in_primaryExpression800 = new BitSet(data);
		        data = new ulong[1]{2UL}; _STRING_in_primaryExpression805 = new BitSet(data);
		        data = new ulong[1]{2UL}; _set_in_relationalOperator814 = new BitSet(data);
		        // From here on the sets serve the syntactic predicates tried while the parser
		        // backtracks. Their numbers repeat the positions of the matching elements in the
		        // rules above: 264 in ifStatement, 631 and 634 in additiveExpression, and 726,
		        // 729, 742 and 745 in selfExpression.
		        data = new ulong[1]{2UL}; _elseStatement_in_synpred13_KScript264 = new BitSet(data);
		        data = new ulong[2]{4755893651379322880UL, 16UL}; _additiveOperator_in_synpred31_KScript631 = new BitSet(data);
		        data = new ulong[1]{2UL}; _multiplicativeExpression_in_synpred31_KScript634 = new BitSet(data);
		        data = new ulong[1]{144115188075855872UL}; _IDENTIFIER_in_synpred37_KScript726 = new BitSet(data);
		        data = new ulong[1]{2UL}; _PLUSPLUS_in_synpred37_KScript729 = new BitSet(data);
		        data = new ulong[1]{70368744177664UL}; _IDENTIFIER_in_synpred39_KScript742 = new BitSet(data);
		        data = new ulong[1]{2UL}; _MINUSMINUS_in_synpred39_KScript745 = new BitSet(data);
		    }
		}
		#endregion
    }
    /// <summary>
    /// A script extension receives the command as a list of strings; Ending's handlers read args[0]
    /// as the command name.
    /// </summary>
    public delegate void Extend(List<string> args);
}
