/*
 * Holds the lookahead tables and follow sets for the KScript grammar's parser. The nested DFA23
 * loads static state tables into the runtime DFA base class so the parser can pick an alternative
 * of selfExpression by looking ahead further than one token. The static Follow class holds one
 * read-only BitSet of token types for each element position in each rule, and matching code hands
 * these to the runtime so that error recovery knows which tokens may legally come next. All of
 * these values are set once during static initialisation and are shared by every parser instance.
 */
namespace KScript {
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;
using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


using Antlr.Runtime.Tree;

public partial class KScriptParser : Parser
{
    partial class DFA23 : DFA
    {
        /// <summary>
        /// Copies the static DFA23_ tables into the base DFA fields so the base prediction loop can
        /// walk states; the handler passed in serves the states marked special, which need more
        /// than a table lookup. The decision number 23 ties this DFA to selfExpression in error
        /// messages.
        /// </summary>
        public DFA23( BaseRecognizer recognizer, SpecialStateTransitionHandler specialStateTransition ) : base(specialStateTransition) {
            this.recognizer = recognizer;
            this.decisionNumber = 23;
            this.eot = DFA23_eot;
            this.eof = DFA23_eof;
            this.min = DFA23_min;
            this.max = DFA23_max;
            this.accept = DFA23_accept;
            this.special = DFA23_special;
            this.transition = DFA23_transition;
        }
        /// <summary>
        /// Text the runtime puts into a NoViableAltException when prediction fails: a position in
        /// the grammar file followed by the rule's alternatives. Three alternatives begin with
        /// IDENTIFIER, so one token cannot choose between them; for input x++ the second token
        /// PLUSPLUS selects alternative 1, x-- selects alternative 3, and a lone x selects
        /// alternative 5.
        /// </summary>
        override public string Description
        {
            get { return "141:1: selfExpression : ( IDENTIFIER PLUSPLUS | PLUSPLUS IDENTIFIER | IDENTIFIER MINUSMINUS | MINUSMINUS IDENTIFIER | IDENTIFIER );"; }
        }
        /// <summary>
        /// The body is empty, so this hook adds no reporting of its own when no alternative matches
        /// the input.
        /// </summary>
        override public void Error(NoViableAltException nvae) {
        }
    }
    static partial class Follow {
    	/// <summary>
    	/// Used inside the loop over top-level statements, where the parser must decide between
    	/// another statement and the end of input that EOF matches next.
    	/// </summary>
    	public static readonly BitSet _statement_in_program100 = new BitSet(new ulong[]{0x000003FFF06DD050UL});
    	public static readonly BitSet _EOF_in_program103 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// The LCURLY entry and the statement entry share one value, because after either one the
    	/// block may go on with another statement or close.
    	/// </summary>
    	public static readonly BitSet _LCURLY_in_blockStatement114 = new BitSet(new ulong[]{0x000003FFF06DC210UL});
    	public static readonly BitSet _statement_in_blockStatement117 = new BitSet(new ulong[]{0x000003FFF06DC210UL});
    	public static readonly BitSet _RCURLY_in_blockStatement120 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _expressionStatement_in_statement136 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _ifStatement_in_statement141 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _blockStatement_in_statement146 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _switchStatement_in_statement151 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _whileStatement_in_statement156 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _forStatement_in_statement161 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _continueStatement_in_statement166 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _breakStatement_in_statement171 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _extendedStatement_in_statement176 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _AT_in_extendedStatement187 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _IDENTIFIER_in_extendedStatement190 = new BitSet(new ulong[]{0x0000000000000020UL});
    	public static readonly BitSet _LPAREN_in_extendedStatement193 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	/// <summary>
    	/// Both expression entries in the argument list share one value: after an argument, the
    	/// list either goes on with COMMA or closes with RPAREN.
    	/// </summary>
    	public static readonly BitSet _expression_in_extendedStatement196 = new BitSet(new ulong[]{0x0000000000010100UL});
    	public static readonly BitSet _COMMA_in_extendedStatement199 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_extendedStatement202 = new BitSet(new ulong[]{0x0000000000010100UL});
    	/// <summary>
    	/// Holds the same value as the BREAK and CONTINUE entries below, each of which is followed
    	/// only by SEMICOLON.
    	/// </summary>
    	public static readonly BitSet _RPAREN_in_extendedStatement206 = new BitSet(new ulong[]{0x0000000000010000UL});
    	public static readonly BitSet _SEMICOLON_in_extendedStatement211 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _BREAK_in_breakStatement223 = new BitSet(new ulong[]{0x0000000000010000UL});
    	public static readonly BitSet _SEMICOLON_in_breakStatement225 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _CONTINUE_in_continueStatement237 = new BitSet(new ulong[]{0x0000000000010000UL});
    	public static readonly BitSet _SEMICOLON_in_continueStatement239 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _IF_in_ifStatement251 = new BitSet(new ulong[]{0x0000000000000020UL});
    	public static readonly BitSet _LPAREN_in_ifStatement254 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_ifStatement257 = new BitSet(new ulong[]{0x0000000000000100UL});
    	/// <summary>
    	/// After the condition's RPAREN the next thing is a statement, so this value matches the
    	/// one used after ELSE, after a while condition and after a case COLON.
    	/// </summary>
    	public static readonly BitSet _RPAREN_in_ifStatement259 = new BitSet(new ulong[]{0x000003FFF06DC010UL});
    	/// <summary>
    	/// The only set bit lies in the second word, a token type of 64 or more, which the parser
    	/// expects when the optional else part may follow the then-statement.
    	/// </summary>
    	public static readonly BitSet _statement_in_ifStatement262 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000001UL});
    	public static readonly BitSet _elseStatement_in_ifStatement264 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _ELSE_in_elseStatement288 = new BitSet(new ulong[]{0x000003FFF06DC010UL});
    	public static readonly BitSet _statement_in_elseStatement291 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _WHILE_in_whileStatement303 = new BitSet(new ulong[]{0x0000000000000020UL});
    	public static readonly BitSet _LPAREN_in_whileStatement306 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_whileStatement309 = new BitSet(new ulong[]{0x0000000000000100UL});
    	public static readonly BitSet _RPAREN_in_whileStatement311 = new BitSet(new ulong[]{0x000003FFF06DC010UL});
    	public static readonly BitSet _statement_in_whileStatement314 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// Starts the do form of whileStatement: the body statement is followed by WHILE, the
    	/// condition in parentheses and then the token that the RPAREN entry below expects.
    	/// </summary>
    	public static readonly BitSet _DO_in_whileStatement319 = new BitSet(new ulong[]{0x000003FFF06DC010UL});
    	public static readonly BitSet _statement_in_whileStatement322 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000010UL});
    	public static readonly BitSet _WHILE_in_whileStatement324 = new BitSet(new ulong[]{0x0000000000000020UL});
    	public static readonly BitSet _LPAREN_in_whileStatement327 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_whileStatement330 = new BitSet(new ulong[]{0x0000000000000100UL});
    	public static readonly BitSet _RPAREN_in_whileStatement332 = new BitSet(new ulong[]{0x0000000000010000UL});
    	public static readonly BitSet _FOR_in_forStatement344 = new BitSet(new ulong[]{0x0000000000000020UL});
    	public static readonly BitSet _LPAREN_in_forStatement348 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	/// <summary>
    	/// Uses the same value as the IDENTIFIER entry that comes before ASSIGN in assignment,
    	/// because the for header's first part is an IDENTIFIER ASSIGN expression form.
    	/// </summary>
    	public static readonly BitSet _IDENTIFIER_in_forStatement353 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000020000UL});
    	public static readonly BitSet _ASSIGN_in_forStatement355 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_forStatement358 = new BitSet(new ulong[]{0x0000000000010000UL});
    	/// <summary>
    	/// A set entry matches any one token from a fixed group, here the separator between the for
    	/// header's two expressions; like the other positions that come just before an expression,
    	/// it uses the shared value ending in E0430.
    	/// </summary>
    	public static readonly BitSet _set_in_forStatement360 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_forStatement369 = new BitSet(new ulong[]{0x0000000000000100UL});
    	public static readonly BitSet _RPAREN_in_forStatement372 = new BitSet(new ulong[]{0x000003FFF06DC010UL});
    	public static readonly BitSet _statement_in_forStatement377 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _SWITCH_in_switchStatement388 = new BitSet(new ulong[]{0x0000000000000020UL});
    	public static readonly BitSet _LPAREN_in_switchStatement391 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_switchStatement394 = new BitSet(new ulong[]{0x0000000000000100UL});
    	public static readonly BitSet _RPAREN_in_switchStatement396 = new BitSet(new ulong[]{0x0000000000000010UL});
    	/// <summary>
    	/// LCURLY and each caseStatement share one value, because after either one the switch body
    	/// continues with another case or default or closes with RCURLY.
    	/// </summary>
    	public static readonly BitSet _LCURLY_in_switchStatement399 = new BitSet(new ulong[]{0x00000000000C0000UL});
    	public static readonly BitSet _caseStatement_in_switchStatement402 = new BitSet(new ulong[]{0x00000000000C0000UL});
    	public static readonly BitSet _RCURLY_in_switchStatement405 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _CASE_in_caseStatement417 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_caseStatement420 = new BitSet(new ulong[]{0x0000000000001000UL});
    	public static readonly BitSet _COLON_in_caseStatement422 = new BitSet(new ulong[]{0x000003FFF06DC010UL});
    	/// <summary>
    	/// Differs from the value after COLON because a case body loops: after a statement the case
    	/// may take a further statement or end.
    	/// </summary>
    	public static readonly BitSet _statement_in_caseStatement425 = new BitSet(new ulong[]{0x000003FFF06DC012UL});
    	/// <summary>
    	/// The default branch takes one statement after its COLON, and its last entry holds the
    	/// same value as entries that end a rule.
    	/// </summary>
    	public static readonly BitSet _DEFAULT_in_caseStatement430 = new BitSet(new ulong[]{0x0000000000001000UL});
    	public static readonly BitSet _COLON_in_caseStatement433 = new BitSet(new ulong[]{0x000003FFF06DC010UL});
    	public static readonly BitSet _statement_in_caseStatement436 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _expression_in_expressionStatement448 = new BitSet(new ulong[]{0x0000000000010000UL});
    	public static readonly BitSet _SEMICOLON_in_expressionStatement451 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _conditionalExpression_in_expression467 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _assignment_in_expression472 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// The five assignment forms all begin with IDENTIFIER; their IDENTIFIER entries differ
    	/// only in the second word, where each one sets the bit for its own operator: ASSIGN,
    	/// PLUSASSIGN, MINUSASSIGN, MULTASSIGN or DIVIDEASSIGN.
    	/// </summary>
    	public static readonly BitSet _IDENTIFIER_in_assignment483 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000020000UL});
    	public static readonly BitSet _ASSIGN_in_assignment485 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_assignment488 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _IDENTIFIER_in_assignment493 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000040000UL});
    	public static readonly BitSet _PLUSASSIGN_in_assignment495 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_assignment498 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _IDENTIFIER_in_assignment503 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000080000UL});
    	public static readonly BitSet _MINUSASSIGN_in_assignment505 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_assignment508 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _IDENTIFIER_in_assignment513 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000100000UL});
    	public static readonly BitSet _MULTASSIGN_in_assignment515 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_assignment518 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _IDENTIFIER_in_assignment523 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000200000UL});
    	public static readonly BitSet _DIVIDEASSIGN_in_assignment525 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_assignment528 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// logicalOrExpression may stand alone or be followed by QUESTION, expression, COLON and
    	/// expression; the entries after QUESTION and COLON use the same value as other positions
    	/// that precede an expression.
    	/// </summary>
    	public static readonly BitSet _logicalOrExpression_in_conditionalExpression539 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _QUESTION_in_conditionalExpression542 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_conditionalExpression545 = new BitSet(new ulong[]{0x0000000000001000UL});
    	public static readonly BitSet _COLON_in_conditionalExpression547 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_conditionalExpression550 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _logicalAndExpression_in_logicalOrExpression563 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// OR and AND entries precede an operand and share the common before-expression value; the
    	/// operand entries use the same value as entries that end a rule.
    	/// </summary>
    	public static readonly BitSet _OR_in_logicalOrExpression566 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _logicalAndExpression_in_logicalOrExpression569 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _relationalExpression_in_logicalAndExpression582 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _AND_in_logicalAndExpression585 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _relationalExpression_in_logicalAndExpression588 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// After the left additiveExpression the parser may see a relationalOperator or the
    	/// expression may end; NOT below starts a separate alternative that recurses into
    	/// relationalExpression.
    	/// </summary>
    	public static readonly BitSet _additiveExpression_in_relationalExpression601 = new BitSet(new ulong[]{0x000000000000FE02UL});
    	public static readonly BitSet _relationalOperator_in_relationalExpression604 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _additiveExpression_in_relationalExpression607 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _NOT_in_relationalExpression614 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _relationalExpression_in_relationalExpression617 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// These sets use two words because the operator tokens that may follow the operand have
    	/// token types on both sides of 64; the left and right entries are equal, so the operator
    	/// loop can repeat.
    	/// </summary>
    	public static readonly BitSet _multiplicativeExpression_in_additiveExpression628 = new BitSet(new ulong[]{0x0000000000018002UL,0x0000000000010000UL});
    	public static readonly BitSet _additiveOperator_in_additiveExpression631 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _multiplicativeExpression_in_additiveExpression634 = new BitSet(new ulong[]{0x0000000000018002UL,0x0000000000010000UL});
    	/// <summary>
    	/// Set entries for operator rules match any one operator token and then the rule ends.
    	/// </summary>
    	public static readonly BitSet _set_in_additiveOperator647 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// Like the additive entries, the operands before and after the operator hold equal values,
    	/// so the multiplicative loop can repeat.
    	/// </summary>
    	public static readonly BitSet _powerExpression_in_multiplicativeExpression664 = new BitSet(new ulong[]{0x0000000000060022UL,0x0000000000010000UL});
    	public static readonly BitSet _multiplicativeOperator_in_multiplicativeExpression667 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _powerExpression_in_multiplicativeExpression670 = new BitSet(new ulong[]{0x0000000000060022UL,0x0000000000010000UL});
    	public static readonly BitSet _set_in_multiplicativeOperator683 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// The left primary's set differs from the right one's at the end, so after POWER and a
    	/// second primaryExpression the rule finishes rather than taking another POWER here.
    	/// </summary>
    	public static readonly BitSet _primaryExpression_in_powerExpression707 = new BitSet(new ulong[]{0x0000000000400002UL});
    	public static readonly BitSet _POWER_in_powerExpression710 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _primaryExpression_in_powerExpression713 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// Each prefix or postfix form has its own pair of entries; the IDENTIFIER entries differ
    	/// from one another only in whether PLUSPLUS or MINUSMINUS is expected next, which matches
    	/// the choice DFA23 makes.
    	/// </summary>
    	public static readonly BitSet _IDENTIFIER_in_selfExpression726 = new BitSet(new ulong[]{0x0000000001000000UL});
    	public static readonly BitSet _PLUSPLUS_in_selfExpression729 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _PLUSPLUS_in_selfExpression734 = new BitSet(new ulong[]{0x0000000000000400UL});
    	public static readonly BitSet _IDENTIFIER_in_selfExpression737 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _IDENTIFIER_in_selfExpression742 = new BitSet(new ulong[]{0x0000000002000000UL});
    	public static readonly BitSet _MINUSMINUS_in_selfExpression745 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _MINUSMINUS_in_selfExpression750 = new BitSet(new ulong[]{0x0000000000000400UL});
    	public static readonly BitSet _IDENTIFIER_in_selfExpression753 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// The lone IDENTIFIER alternative of selfExpression ends the rule at once.
    	/// </summary>
    	public static readonly BitSet _IDENTIFIER_in_selfExpression758 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _INT_in_primaryExpression771 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _REAL_in_primaryExpression776 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// Parenthesised form: LPAREN precedes an expression, which in turn is followed by the
    	/// value used for RPAREN elsewhere.
    	/// </summary>
    	public static readonly BitSet _LPAREN_in_primaryExpression781 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _expression_in_primaryExpression784 = new BitSet(new ulong[]{0x0000000000000100UL});
    	public static readonly BitSet _RPAREN_in_primaryExpression786 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _selfExpression_in_primaryExpression792 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// Unary MINUS recurses into primaryExpression, so -x, --x-style nesting and -(a) are all
    	/// handled by the same rule.
    	/// </summary>
    	public static readonly BitSet _MINUS_in_primaryExpression797 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _primaryExpression_in_primaryExpression800 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _STRING_in_primaryExpression805 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _set_in_relationalOperator814 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// The synpred entries serve speculative parsing, where the parser tries an alternative
    	/// before committing to it: this one tests whether an else part follows an if.
    	/// </summary>
    	public static readonly BitSet _elseStatement_in_synpred13_KScript264 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// Used while testing whether the additive loop should take another operator and operand.
    	/// </summary>
    	public static readonly BitSet _additiveOperator_in_synpred31_KScript631 = new BitSet(new ulong[]{0x00000000000E0430UL});
    	public static readonly BitSet _multiplicativeExpression_in_synpred31_KScript634 = new BitSet(new ulong[]{0x0000000000000002UL});
    	/// <summary>
    	/// These two pairs cover exactly the IDENTIFIER PLUSPLUS and IDENTIFIER MINUSMINUS
    	/// sequences of selfExpression, the cases that share a first token with the other
    	/// alternatives.
    	/// </summary>
    	public static readonly BitSet _IDENTIFIER_in_synpred37_KScript726 = new BitSet(new ulong[]{0x0000000001000000UL});
    	public static readonly BitSet _PLUSPLUS_in_synpred37_KScript729 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _IDENTIFIER_in_synpred39_KScript742 = new BitSet(new ulong[]{0x0000000002000000UL});
    	public static readonly BitSet _MINUSMINUS_in_synpred39_KScript745 = new BitSet(new ulong[]{0x0000000000000002UL});
    }
}
}
