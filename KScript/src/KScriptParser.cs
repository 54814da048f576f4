namespace KScript
{

	using System;
	using Antlr.Runtime;
	using IList 		= System.Collections.IList;
	using ArrayList 	= System.Collections.ArrayList;
	using IDictionary	= System.Collections.IDictionary;
	using Hashtable 	= System.Collections.Hashtable;
	using Antlr.Runtime.Tree;
	using Token = Antlr.Runtime.IToken;


	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.3.1.7705")]
	[CLSCompliant(false)]
	public partial class KScriptParser : Parser {
		public const int EOF=-1;
		public const int AMPERSAND=4;
		public const int AND=5;
		public const int ASSIGN=6;
		public const int AT=7;
		public const int BITWISEOR=8;
		public const int BITWISEXOR=9;
		public const int BREAK=10;
		public const int CASE=11;
		public const int CHAR=12;
		public const int CHINESECHAR=13;
		public const int COLON=14;
		public const int COMMA=15;
		public const int COMMENT=16;
		public const int CONTINUE=17;
		public const int DEFAULT=18;
		public const int DIGIT=19;
		public const int DIVIDE=20;
		public const int DIVIDEASSIGN=21;
		public const int DO=22;
		public const int DOLLAR=23;
		public const int DOT=24;
		public const int DOWNTO=25;
		public const int ELSE=26;
		public const int EQUALTO=27;
		public const int ESC_SEQ=28;
		public const int EXPONENT=29;
		public const int FOR=30;
		public const int GREATERTHAN=31;
		public const int GREATERTHANOREQUALTO=32;
		public const int HEX_DIGIT=33;
		public const int IDENTIFIER=34;
		public const int IF=35;
		public const int INT=36;
		public const int LCURLY=37;
		public const int LESSTHAN=38;
		public const int LESSTHANOREQUALTO=39;
		public const int LETTER=40;
		public const int LINE_COMMENT=41;
		public const int LPAREN=42;
		public const int LSQUARE=43;
		public const int MINUS=44;
		public const int MINUSASSIGN=45;
		public const int MINUSMINUS=46;
		public const int MOD=47;
		public const int MULTASSIGN=48;
		public const int NAME=49;
		public const int NOT=50;
		public const int NOTEQUAL1=51;
		public const int NOTEQUAL2=52;
		public const int OCTAL_ESC=53;
		public const int OR=54;
		public const int PLUS=55;
		public const int PLUSASSIGN=56;
		public const int PLUSPLUS=57;
		public const int POUND=58;
		public const int POWER=59;
		public const int QUESTION=60;
		public const int RCURLY=61;
		public const int REAL=62;
		public const int RPAREN=63;
		public const int RSQUARE=64;
		public const int SCOPE_COMMENT=65;
		public const int SEMICOLON=66;
		public const int STAR=67;
		public const int STRING=68;
		public const int SWITCH=69;
		public const int TILDE=70;
		public const int TO=71;
		public const int UNDERLINE=72;
		public const int UNICODE_ESC=73;
		public const int WHILE=74;
		public const int WS=75;
		#region Members

		ITreeAdaptor adaptor;
		private DFA1 dfa1;
		private DFA2 dfa2;
		private DFA3 dfa3;
		private DFA6 dfa6;
		private DFA9 dfa9;
		private DFA12 dfa12;
		private DFA13 dfa13;
		private DFA15 dfa15;
		private DFA16 dfa16;
		private DFA17 dfa17;
		private DFA19 dfa19;
		private DFA18 dfa18;
		private DFA20 dfa20;
		private DFA21 dfa21;
		private DFA22 dfa22;
		private DFA23 dfa23;

		#endregion Members

		#region Properties

    	public ITreeAdaptor TreeAdaptor
    	{
    		get { return this.adaptor; }
    		set { this.adaptor = value; }
    	}

    	public override string[] TokenNames {
			get { return KScriptParser.tokenNames; }
		}

    	public override string GrammarFileName {
			get { return "KScript.g3"; }
		}

		#endregion Properties

		#region Constructors

        public KScriptParser(ITokenStream input)
    		: this(input, new RecognizerSharedState()) {
        }

        public KScriptParser(ITokenStream input, RecognizerSharedState state)
			: base(input, state) {
            this.state.ruleMemo = new System.Collections.Generic.Dictionary<int, int>[78+1];
             

            ITreeAdaptor treeAdaptor = null;

            this.TreeAdaptor = treeAdaptor ?? new CommonTreeAdaptor();


        }

        #endregion Constructors

		#region Grammar Rules

        [GrammarRule("program")]
    	public KScriptParser.program_return program()
    	{   
    	    KScriptParser.program_return retval = new KScriptParser.program_return(this);
    	    retval.Start = (CommonToken)input.LT(1);
    		int program_StartIndex = input.Index;
    		CommonTree root_0 = null;

    		CommonToken EOF2 = null;
    		KScriptParser.statement_return statement1 = default(KScriptParser.statement_return);


    		CommonTree EOF2_tree=null;

    		try 
    		{
    		    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 1) ) 
    		    {
    		    	return retval; 
    		    }
    			// KScript.g3:12:9: ( ( statement )* EOF )
    			// KScript.g3:12:11: ( statement )* EOF
    			{
    				root_0 = (CommonTree)adaptor.Nil();

    				// KScript.g3:12:11: ( statement )*
    				try 
    				{
    					while (true)
    					{
    						int alt1 = 2;
    						try 
    						{
    						    alt1 = dfa1.Predict(input);
    						}
    						catch ( NoViableAltException nvae1 ) 
    						{
    						    throw;
    						}
    						switch ( alt1 ) 
    						{
    						case 1 :
    						    // KScript.g3:0:0: statement
    						    {
    						    	PushFollow(Follow._statement_in_program100);
    						    	statement1 = statement();
    						    	PopFollow();
    						    	if (state.failed) return retval;
    						    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, statement1.Tree);
    						    
    						    }
    						    break;

    						default:
    						    goto loop1;
    						}
    					}

    					loop1:
    						;

    				} finally 
    				{
    				}

    				EOF2=(CommonToken)Match(input,EOF,Follow._EOF_in_program103); if (state.failed) return retval;
    				if ( state.backtracking == 0 ) 
    				{EOF2_tree = (CommonTree)adaptor.Create(EOF2);
    					adaptor.AddChild(root_0, EOF2_tree);
    				}
    			}

    			retval.Stop = (CommonToken)input.LT(-1);

    			if ( (state.backtracking == 0) )
    			{
    			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    		}

    		catch (RecognitionException e)
    		{
                ReportError(e);
                Recover(input,e);
    	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);}

    		finally 
    		{
    		    if ( state.backtracking > 0 ) 
    		    {
    		        Memoize(input, 1, program_StartIndex); 
    		    }
    		}
            return retval;
    	}

    	// $ANTLR start "blockStatement"
    	// KScript.g3:22:1: blockStatement : LCURLY ( statement )* RCURLY ;
    	[GrammarRule("blockStatement")]
    	private KScriptParser.blockStatement_return blockStatement()
    	{   
    	    KScriptParser.blockStatement_return retval = new KScriptParser.blockStatement_return(this);
    	    retval.Start = (CommonToken)input.LT(1);
    		int blockStatement_StartIndex = input.Index;
    		CommonTree root_0 = null;

    		CommonToken LCURLY3 = null;
    		CommonToken RCURLY5 = null;
    		KScriptParser.statement_return statement4 = default(KScriptParser.statement_return);


    		CommonTree LCURLY3_tree=null;
    		CommonTree RCURLY5_tree=null;

    		try 
    		{
    		    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 2) ) 
    		    {
    		    	return retval; 
    		    }
    			// KScript.g3:23:9: ( LCURLY ( statement )* RCURLY )
    			// KScript.g3:23:11: LCURLY ( statement )* RCURLY
    			{
    				root_0 = (CommonTree)adaptor.Nil();

    				LCURLY3=(CommonToken)Match(input,LCURLY,Follow._LCURLY_in_blockStatement114); if (state.failed) return retval; 
    				// KScript.g3:23:18: ( statement )*
    				try 
    				{
    					while (true)
    					{
    						int alt2 = 2;
    						try 
    						{
    						    alt2 = dfa2.Predict(input);
    						}
    						catch ( NoViableAltException nvae1 ) 
    						{
    						    throw;
    						}
    						switch ( alt2 ) 
    						{
    						case 1 :
    						    // KScript.g3:0:0: statement
    						    {
    						    	PushFollow(Follow._statement_in_blockStatement117);
    						    	statement4 = statement();
    						    	PopFollow();
    						    	if (state.failed) return retval;
    						    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, statement4.Tree);
    						    
    						    }
    						    break;

    						default:
    						    goto loop2;
    						}
    					}

    					loop2:
    						;

    				} finally 
    				{
    				}

    				RCURLY5=(CommonToken)Match(input,RCURLY,Follow._RCURLY_in_blockStatement120); if (state.failed) return retval;
    			}

    			retval.Stop = (CommonToken)input.LT(-1);

    			if ( (state.backtracking == 0) )
    			{
    			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    		}

    		catch (RecognitionException e)
    		{
                ReportError(e);
                Recover(input,e);
    	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);}

    		finally 
    		{
    		    if ( state.backtracking > 0 ) 
    		    {
    		        Memoize(input, 2, blockStatement_StartIndex); 
    		    }
    		}
            return retval;
    	}

    	// $ANTLR start "statement"
    	// KScript.g3:27:1: statement : ( expressionStatement | ifStatement | blockStatement | switchStatement | whileStatement | forStatement | continueStatement | breakStatement | extendedStatement );
    	[GrammarRule("statement")]
    	private KScriptParser.statement_return statement()
    	{   
    	    KScriptParser.statement_return retval = new KScriptParser.statement_return(this);
    	    retval.Start = (CommonToken)input.LT(1);
    		int statement_StartIndex = input.Index;
    		CommonTree root_0 = null;

    		KScriptParser.expressionStatement_return expressionStatement6 = default(KScriptParser.expressionStatement_return);

    		KScriptParser.ifStatement_return ifStatement7 = default(KScriptParser.ifStatement_return);

    		KScriptParser.blockStatement_return blockStatement8 = default(KScriptParser.blockStatement_return);

    		KScriptParser.switchStatement_return switchStatement9 = default(KScriptParser.switchStatement_return);

    		KScriptParser.whileStatement_return whileStatement10 = default(KScriptParser.whileStatement_return);

    		KScriptParser.forStatement_return forStatement11 = default(KScriptParser.forStatement_return);

    		KScriptParser.continueStatement_return continueStatement12 = default(KScriptParser.continueStatement_return);

    		KScriptParser.breakStatement_return breakStatement13 = default(KScriptParser.breakStatement_return);

    		KScriptParser.extendedStatement_return extendedStatement14 = default(KScriptParser.extendedStatement_return);



    		try 
    		{
    		    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 3) ) 
    		    {
    		    	return retval; 
    		    }
    			// KScript.g3:28:9: ( expressionStatement | ifStatement | blockStatement | switchStatement | whileStatement | forStatement | continueStatement | breakStatement | extendedStatement )
    			int alt3 = 9;
    			try 
    			{
    			    alt3 = dfa3.Predict(input);
    			}
    			catch ( NoViableAltException nvae1 ) 
    			{
    			    throw;
    			}
    			switch ( alt3 ) 
    			{
    			    case 1 :
    			        // KScript.g3:28:11: expressionStatement
    			        {
    			        	root_0 = (CommonTree)adaptor.Nil();

    			        	PushFollow(Follow._expressionStatement_in_statement136);
    			        	expressionStatement6 = expressionStatement();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, expressionStatement6.Tree);

    			        }
    			        break;
    			    case 2 :
    			        // KScript.g3:29:11: ifStatement
    			        {
    			        	root_0 = (CommonTree)adaptor.Nil();

    			        	PushFollow(Follow._ifStatement_in_statement141);
    			        	ifStatement7 = ifStatement();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, ifStatement7.Tree);

    			        }
    			        break;
    			    case 3 :
    			        // KScript.g3:30:11: blockStatement
    			        {
    			        	root_0 = (CommonTree)adaptor.Nil();

    			        	PushFollow(Follow._blockStatement_in_statement146);
    			        	blockStatement8 = blockStatement();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, blockStatement8.Tree);

    			        }
    			        break;
    			    case 4 :
    			        // KScript.g3:31:11: switchStatement
    			        {
    			        	root_0 = (CommonTree)adaptor.Nil();

    			        	PushFollow(Follow._switchStatement_in_statement151);
    			        	switchStatement9 = switchStatement();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, switchStatement9.Tree);

    			        }
    			        break;
    			    case 5 :
    			        // KScript.g3:32:11: whileStatement
    			        {
    			        	root_0 = (CommonTree)adaptor.Nil();

    			        	PushFollow(Follow._whileStatement_in_statement156);
    			        	whileStatement10 = whileStatement();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, whileStatement10.Tree);

    			        }
    			        break;
    			    case 6 :
    			        // KScript.g3:33:11: forStatement
    			        {
    			        	root_0 = (CommonTree)adaptor.Nil();

    			        	PushFollow(Follow._forStatement_in_statement161);
    			        	forStatement11 = forStatement();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, forStatement11.Tree);

    			        }
    			        break;
    			    case 7 :
    			        // KScript.g3:34:11: continueStatement
    			        {
    			        	root_0 = (CommonTree)adaptor.Nil();

    			        	PushFollow(Follow._continueStatement_in_statement166);
    			        	continueStatement12 = continueStatement();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, continueStatement12.Tree);

    			        }
    			        break;
    			    case 8 :
    			        // KScript.g3:35:11: breakStatement
    			        {
    			        	root_0 = (CommonTree)adaptor.Nil();

    			        	PushFollow(Follow._breakStatement_in_statement171);
    			        	breakStatement13 = breakStatement();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, breakStatement13.Tree);

    			        }
    			        break;
    			    case 9 :
    			        // KScript.g3:36:11: extendedStatement
    			        {
    			        	root_0 = (CommonTree)adaptor.Nil();

    			        	PushFollow(Follow._extendedStatement_in_statement176);
    			        	extendedStatement14 = extendedStatement();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, extendedStatement14.Tree);

    			        }
    			        break;

    			}
    			retval.Stop = (CommonToken)input.LT(-1);

    			if ( (state.backtracking == 0) )
    			{
    			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    		}

    		catch (RecognitionException e)
    		{
                ReportError(e);
                Recover(input,e);
    	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);}

    		finally 
    		{
    		    if ( state.backtracking > 0 ) 
    		    {
    		        Memoize(input, 3, statement_StartIndex); 
    		    }
    		}
            return retval;
    	}

    	// $ANTLR start "extendedStatement"
    	// KScript.g3:39:1: extendedStatement : AT IDENTIFIER ( LPAREN expression ( COMMA expression )* RPAREN )? SEMICOLON ;
    	[GrammarRule("extendedStatement")]
    	private KScriptParser.extendedStatement_return extendedStatement()
    	{   
    	    KScriptParser.extendedStatement_return retval = new KScriptParser.extendedStatement_return(this);
    	    retval.Start = (CommonToken)input.LT(1);
    		int extendedStatement_StartIndex = input.Index;
    		CommonTree root_0 = null;

    		CommonToken AT15 = null;
    		CommonToken IDENTIFIER16 = null;
    		CommonToken LPAREN17 = null;
    		CommonToken COMMA19 = null;
    		CommonToken RPAREN21 = null;
    		CommonToken SEMICOLON22 = null;
    		KScriptParser.expression_return expression18 = default(KScriptParser.expression_return);

    		KScriptParser.expression_return expression20 = default(KScriptParser.expression_return);


    		CommonTree AT15_tree=null;
    		CommonTree IDENTIFIER16_tree=null;
    		CommonTree LPAREN17_tree=null;
    		CommonTree COMMA19_tree=null;
    		CommonTree RPAREN21_tree=null;
    		CommonTree SEMICOLON22_tree=null;

    		try 
    		{
    		    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 4) ) 
    		    {
    		    	return retval; 
    		    }
    			// KScript.g3:40:9: ( AT IDENTIFIER ( LPAREN expression ( COMMA expression )* RPAREN )? SEMICOLON )
    			// KScript.g3:40:11: AT IDENTIFIER ( LPAREN expression ( COMMA expression )* RPAREN )? SEMICOLON
    			{
    				root_0 = (CommonTree)adaptor.Nil();

    				AT15=(CommonToken)Match(input,AT,Follow._AT_in_extendedStatement187); if (state.failed) return retval;
    				if ( state.backtracking == 0 ) 
    				{AT15_tree = (CommonTree)adaptor.Create(AT15);
    					root_0 = (CommonTree)adaptor.BecomeRoot(AT15_tree, root_0);
    				}
    				IDENTIFIER16=(CommonToken)Match(input,IDENTIFIER,Follow._IDENTIFIER_in_extendedStatement190); if (state.failed) return retval;
    				if ( state.backtracking == 0 ) 
    				{IDENTIFIER16_tree = (CommonTree)adaptor.Create(IDENTIFIER16);
    					adaptor.AddChild(root_0, IDENTIFIER16_tree);
    				}
    				// KScript.g3:40:26: ( LPAREN expression ( COMMA expression )* RPAREN )?
    				int alt5 = 2;
    				int LA5_0 = input.LA(1);

    				if ( (LA5_0 == LPAREN) )
    				{
    				    alt5 = 1;
    				}
    				switch ( alt5 ) 
    				{
    				    case 1 :
    				        // KScript.g3:40:28: LPAREN expression ( COMMA expression )* RPAREN
    				        {
    				        	LPAREN17=(CommonToken)Match(input,LPAREN,Follow._LPAREN_in_extendedStatement193); if (state.failed) return retval;
    				        	PushFollow(Follow._expression_in_extendedStatement196);
    				        	expression18 = expression();
    				        	PopFollow();
    				        	if (state.failed) return retval;
    				        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, expression18.Tree);
    				        	// KScript.g3:40:46: ( COMMA expression )*
    				        	try 
    				        	{
    				        		while (true)
    				        		{
    				        			int alt4 = 2;
    				        			int LA4_0 = input.LA(1);

    				        			if ( (LA4_0 == COMMA) )
    				        			{
    				        			    alt4 = 1;
    				        			}
    				        			switch ( alt4 ) 
    				        			{
    				        			case 1 :
    				        			    // KScript.g3:40:47: COMMA expression
    				        			    {
    				        			    	COMMA19=(CommonToken)Match(input,COMMA,Follow._COMMA_in_extendedStatement199); if (state.failed) return retval;
    				        			    	PushFollow(Follow._expression_in_extendedStatement202);
    				        			    	expression20 = expression();
    				        			    	PopFollow();
    				        			    	if (state.failed) return retval;
    				        			    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, expression20.Tree);
    				        			    
    				        			    }
    				        			    break;

    				        			default:
    				        			    goto loop4;
    				        			}
    				        		}

    				        		loop4:
    				        			;

    				        	} finally 
    				        	{
    				        	}

    				        	RPAREN21=(CommonToken)Match(input,RPAREN,Follow._RPAREN_in_extendedStatement206); if (state.failed) return retval;

    				        }
    				        break;

    				}

    				SEMICOLON22=(CommonToken)Match(input,SEMICOLON,Follow._SEMICOLON_in_extendedStatement211); if (state.failed) return retval;

    			}

    			retval.Stop = (CommonToken)input.LT(-1);

    			if ( (state.backtracking == 0) )
    			{
    			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    		}

    		catch (RecognitionException e)
    		{
                ReportError(e);
                Recover(input,e);
    	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);}

    		finally 
    		{
    		    if ( state.backtracking > 0 ) 
    		    {
    		        Memoize(input, 4, extendedStatement_StartIndex); 
    		    }
    		}
            return retval;
    	}

    	// $ANTLR start "breakStatement"
    	// KScript.g3:43:1: breakStatement : BREAK SEMICOLON ;
    	[GrammarRule("breakStatement")]
    	private KScriptParser.breakStatement_return breakStatement()
    	{   
    	    KScriptParser.breakStatement_return retval = new KScriptParser.breakStatement_return(this);
    	    retval.Start = (CommonToken)input.LT(1);
    		int breakStatement_StartIndex = input.Index;
    		CommonTree root_0 = null;

    		CommonToken BREAK23 = null;
    		CommonToken SEMICOLON24 = null;

    		CommonTree BREAK23_tree=null;
    		CommonTree SEMICOLON24_tree=null;

    		try 
    		{
    		    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 5) ) 
    		    {
    		    	return retval; 
    		    }
    			// KScript.g3:44:9: ( BREAK SEMICOLON )
    			// KScript.g3:44:11: BREAK SEMICOLON
    			{
    				root_0 = (CommonTree)adaptor.Nil();

    				BREAK23=(CommonToken)Match(input,BREAK,Follow._BREAK_in_breakStatement223); if (state.failed) return retval;
    				if ( state.backtracking == 0 ) 
    				{BREAK23_tree = (CommonTree)adaptor.Create(BREAK23);
    					adaptor.AddChild(root_0, BREAK23_tree);
    				}
    				SEMICOLON24=(CommonToken)Match(input,SEMICOLON,Follow._SEMICOLON_in_breakStatement225); if (state.failed) return retval;

    			}

    			retval.Stop = (CommonToken)input.LT(-1);

    			if ( (state.backtracking == 0) )
    			{
    			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    		}

    		catch (RecognitionException e)
    		{
                ReportError(e);
                Recover(input,e);
    	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);}

    		finally 
    		{
    		    if ( state.backtracking > 0 ) 
    		    {
    		        Memoize(input, 5, breakStatement_StartIndex); 
    		    }
    		}
            return retval;
    	}

    	// $ANTLR start "continueStatement"
    	// KScript.g3:47:1: continueStatement : CONTINUE SEMICOLON ;
    	[GrammarRule("continueStatement")]
    	private KScriptParser.continueStatement_return continueStatement()
    	{   
    	    KScriptParser.continueStatement_return retval = new KScriptParser.continueStatement_return(this);
    	    retval.Start = (CommonToken)input.LT(1);
    		int continueStatement_StartIndex = input.Index;
    		CommonTree root_0 = null;

    		CommonToken CONTINUE25 = null;
    		CommonToken SEMICOLON26 = null;

    		CommonTree CONTINUE25_tree=null;
    		CommonTree SEMICOLON26_tree=null;

    		try 
    		{
    		    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 6) ) 
    		    {
    		    	return retval; 
    		    }
    			// KScript.g3:48:9: ( CONTINUE SEMICOLON )
    			// KScript.g3:48:11: CONTINUE SEMICOLON
    			{
    				root_0 = (CommonTree)adaptor.Nil();

    				CONTINUE25=(CommonToken)Match(input,CONTINUE,Follow._CONTINUE_in_continueStatement237); if (state.failed) return retval;
    				if ( state.backtracking == 0 ) 
    				{CONTINUE25_tree = (CommonTree)adaptor.Create(CONTINUE25);
    					adaptor.AddChild(root_0, CONTINUE25_tree);
    				}
    				SEMICOLON26=(CommonToken)Match(input,SEMICOLON,Follow._SEMICOLON_in_continueStatement239); if (state.failed) return retval;

    			}

    			retval.Stop = (CommonToken)input.LT(-1);

    			if ( (state.backtracking == 0) )
    			{
    			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    		}

    		catch (RecognitionException e)
    		{
                ReportError(e);
                Recover(input,e);
    	retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);}

    		finally 
    		{
    		    if ( state.backtracking > 0 ) 
    		    {
    		        Memoize(input, 6, continueStatement_StartIndex); 
    		    }
    		}
            return retval;
    	}

    	#endregion Grammar Rules


	}
}
