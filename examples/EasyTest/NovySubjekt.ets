; Ukázkový skript: dvě aplikace nad jedním formulářem.
#Application Evidence
#Application Kontrola

#IncludeFile vyplnit.inc
*Action Uložit
*CheckFieldValues
 Stav = Uloženo
#IfDef Kontrola
; Tato kontrola selže a zastaví běh aplikace Kontrola.
*CheckFieldValues
 IČ = 87654321
#EndIf
*Action Vymazat
*CheckFieldValues
 Název =
 Stav =
