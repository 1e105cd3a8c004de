#TEMPLATE(Example,'Example template set'),FAMILY('ABC')
#INCLUDE('Example.tpw')
#!
#SYSTEM
  #TAB('Example')
    #DISPLAY('Example template set, version 1.0')
  #ENDTAB
#!
#PROCEDURE(Browse,'A browse of records'),WINDOW
#SHEET
  #TAB('General')
    #PROMPT('Title:',@S40),%BrowseTitle,DEFAULT('Browse records')
    #PROMPT('Sort order:',DROP('Ascending|Descending|None')),%SortOrder,DEFAULT('Ascending')
    #PROMPT('Allow insert',CHECK),%AllowInsert,DEFAULT(1)
    #PROMPT('Page size:',SPIN(@n3,1,100)),%PageSize,DEFAULT(25)
  #ENDTAB
  #TAB('Options')
    #BOXED('Layout')
      #PROMPT('Toolbar:',OPTION),%ToolbarPlace
      #PROMPT('Top',RADIO)
      #PROMPT('Bottom',RADIO)
    #ENDBOXED
    #PROMPT('Notes:',TEXT),%Notes
    #DISPLAY('The user''s options apply to every browse')
    #BUTTON('Columns...')
      #PROMPT('Column header:',@S30),%ColumnHeader
      #PROMPT('Column width:',SPIN(@n3,10,200)),%ColumnWidth,DEFAULT(60)
    #ENDBUTTON
  #ENDTAB
  #INSERT(%SaveOptions)
#ENDSHEET
#AT(%ProcedureRoutines)
SaveSettings ROUTINE
  ! saves %BrowseTitle
#ENDAT
#AT(%WindowManagerMethodCodeSection,'Init')
  ! %Procedure opens
#ENDAT
