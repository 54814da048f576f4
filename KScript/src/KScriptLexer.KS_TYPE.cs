/*
 * Gives each node kind the parser's own token type number, so a node's token type can be cast
 * straight to KS_TYPE and switched on without a lookup table. Every value is a KScriptParser
 * constant, so the enum follows the parser's numbering wherever the grammar puts those tokens.
 */
namespace KScript
{
    public partial class KScriptLexer
    {
        /// <summary>
        /// The node kinds KScriptRunner tells apart. The parser builds its tree from real tokens
        /// only, so each kind is the token type of the node that branch reads.
        /// </summary>
        public enum KS_TYPE
        {
            INT = KScriptParser.INT,
            FLOAT = KScriptParser.REAL,
            STRING = KScriptParser.STRING,
            STANDALONE = KScriptParser.IDENTIFIER,
            IINC = KScriptParser.PLUSPLUS,
            IGEN = KScriptParser.MINUSMINUS,
            ASSIGN = KScriptParser.ASSIGN,
            IADD = KScriptParser.PLUSASSIGN,
            ISUB = KScriptParser.MINUSASSIGN,
            IMUL = KScriptParser.MULTASSIGN,
            IDIV = KScriptParser.DIVIDEASSIGN,
            ADD = KScriptParser.PLUS,
            SUB = KScriptParser.MINUS,
            MUL = KScriptParser.STAR,
            DIV = KScriptParser.DIVIDE,
            MOD = KScriptParser.MOD,
            POW = KScriptParser.POWER,
            AND = KScriptParser.AND,
            OR = KScriptParser.OR,
            NOT = KScriptParser.NOT,
            GT = KScriptParser.GREATERTHAN,
            GTE = KScriptParser.GREATERTHANOREQUALTO,
            LT = KScriptParser.LESSTHAN,
            LTE = KScriptParser.LESSTHANOREQUALTO,
            EQ = KScriptParser.EQUALTO,
            /// <summary>
            /// NEQ and NOTEQ take two different tokens, so the two not-equal spellings stay
            /// separate kinds.
            /// </summary>
            NEQ = KScriptParser.NOTEQUAL1,
            NOTEQ = KScriptParser.NOTEQUAL2,
            TERNARY = KScriptParser.QUESTION,
            IF = KScriptParser.IF,
            /// <summary>
            /// NULL takes the ELSE token's value, so a node whose token is ELSE reads as
            /// KS_TYPE.NULL.
            /// </summary>
            NULL = KScriptParser.ELSE,
            /// <summary>
            /// BLK takes the WHILE token's value, so a while node reads as KS_TYPE.BLK.
            /// </summary>
            BLK = KScriptParser.WHILE,
            DO = KScriptParser.DO,
            FOR = KScriptParser.FOR,
            SWCH = KScriptParser.SWITCH,
            CASE = KScriptParser.CASE,
            DEF = KScriptParser.DEFAULT,
            BREAK = KScriptParser.BREAK,
            CONTINUE = KScriptParser.CONTINUE,
            /// <summary>
            /// A node whose token is AT reads as COMMAND.
            /// </summary>
            COMMAND = KScriptParser.AT
        }
    }
}
