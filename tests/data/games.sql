-- A series with a group point table, its teams, a live, two upcoming and a finished match, news and feeds.
REPLACE INTO STBL_SERIES (SERIESID, SERIES_NAME) VALUES (9201, 'Coastal Premier League');
REPLACE INTO STBL_TEAMS (TEAMID, TEAM_NAME, TEAM_IMAGE) VALUES
(9201, 'Mumbai Mavericks', 'mm.png'), (9202, 'Delhi Dynamos', 'dd.png'), (9203, 'Chennai Chargers', 'cc.png'), (9204, 'Kolkata Knights', '');
REPLACE INTO STBL_GAMES (GAMEID, SERIESID, TEAM1ID, TEAM2ID, GAME_TYPE, GAME_TIME, GAME_STATUS, VENUE, CITY, COUNTRY, GAME_INFO,
    TEAM1_RATE, TEAM1_LAMBI, TEAM2_RATE, TEAM2_LAMBI, LIVE_ON_TEXT, LIVE_ON, TOSS, UMPIRES, THIRD_UMPIRE, REFEREE, COMMENTS, MOM_PLAYERID) VALUES
(9201, 9201, 9201, 9202, 'T20', DATE_SUB(NOW(), INTERVAL 1 HOUR), 'LIVE', 'Wankhede Stadium', 'Mumbai', 'India', '12th Match',
    '45', '48', '52', '55', 'Live on Star Sports', 'star.png', 'Mumbai Mavericks won the toss', 'A Dar, B Nath', 'C Rao', 'D Shah', 'Rain expected', 9211),
(9202, 9201, 9203, 9204, 'ODI', DATE_ADD(NOW(), INTERVAL 1 DAY), 'UPCOMING', 'Chepauk', 'Chennai', 'India', '13th Match',
    '', '', '', '', '', '', '', '', '', '', '', NULL),
(9203, 9201, 9202, 9203, 'T20', DATE_SUB(NOW(), INTERVAL 2 DAY), 'FINISHED', 'Feroz Shah Kotla', 'Delhi', 'India', '11th Match',
    '', '', '', '', '', '', '', '', '', '', '', NULL),
(9204, 9201, 9204, 9201, 'TEST', '2030-03-15 09:30:00', 'UPCOMING', 'Eden Gardens', 'Kolkata', 'India', 'Final',
    '', '', '', '', '', '', '', '', '', '', '', NULL);
REPLACE INTO STBL_NEWS (NEWSID, GAMEID, NTITLE, NDATE, NS_DESC, IMAGEFILE) VALUES
(9201, 9201, 'Mavericks bat first', DATE_SUB(NOW(), INTERVAL 1 HOUR), 'Toss report', 'toss.jpg'),
(9202, NULL, 'Final venue confirmed', DATE_SUB(NOW(), INTERVAL 1 DAY), 'Kolkata hosts the final', '');
REPLACE INTO STBL_LIVE_FEEDS (FEEDID, FEEDS, FEED_DATE) VALUES
(9201, 'Mavericks 45/1 after 5 overs', DATE_SUB(NOW(), INTERVAL 30 MINUTE)),
(9202, 'Wicket! Opener caught at slip', DATE_SUB(NOW(), INTERVAL 20 MINUTE)),
(9203, 'Mavericks 80/2 after 10 overs', DATE_SUB(NOW(), INTERVAL 10 MINUTE));
REPLACE INTO STBL_POINT_GROUPS (GROUPID, SERIESID, GROUP_NAME) VALUES (9201, 9201, 'Group A'), (9202, 9201, 'Group B');
REPLACE INTO STBL_POINT_TEAMS (GROUPID, TEAMID) VALUES (9201, 9201), (9201, 9202), (9202, 9203), (9202, 9204);
REPLACE INTO STBL_POINT_VALUES (GROUPID, TEAMID, FIELDS, `VALUES`) VALUES
(9201, 9201, 'played', '3'), (9201, 9201, 'won', '3'), (9201, 9201, 'points', '6'), (9201, 9201, 'nrr', '+1.20'),
(9201, 9202, 'played', '3'), (9201, 9202, 'won', '1'), (9201, 9202, 'loose', '2'), (9201, 9202, 'points', '2'),
(9202, 9203, 'played', '2'), (9202, 9203, 'tie', '1'), (9202, 9203, 'no_result', '1'), (9202, 9203, 'points', '2'),
(9202, 9204, 'played', '2'), (9202, 9204, 'loose', '2'), (9202, 9204, 'points', '0');

-- Players, squads, man of the match and series, predictions, odds and the live match's scorecard.
REPLACE INTO STBL_PLAYERS (PLAYERID, PNAME, PIMAGE, DOB, BIRTH_PLACE, HEIGHT, PROLE, BATTING_STYLE, BOWLING_STYLE, COUNTRY,
    ICCRANK_TEST, ICCRANK_ODI, ICCRANK_T20, ICCRANK_TEST_BL, ICCRANK_ODI_BL, ICCRANK_T20_BL, ICCRANK_TEST_AL, ICCRANK_ODI_AL, ICCRANK_T20_AL) VALUES
(9211, 'Arjun Mehta', 'arjun.png', '1995-04-12', 'Pune', '5 ft 11 in', 'Batsman', 'Right-hand bat', 'Right-arm offbreak', 'India', '4', '7', '2', '', '', '', '', '', ''),
(9212, 'Kiran Patil', '', '1997-08-01', 'Nagpur', '5 ft 8 in', 'Wicketkeeper', 'Left-hand bat', '', 'India', '', '', '', '', '', '', '', '', ''),
(9213, 'Dev Malhotra', 'dev.png', '1993-01-30', 'Delhi', '6 ft 1 in', 'Bowler', 'Right-hand bat', 'Left-arm fast', 'India', '', '', '', '12', '9', '5', '', '', '');
REPLACE INTO STBL_SQUADS (GAMEID, PLAYERID, TEAMID, CAPTAIN, WICKET_KEEPER, PROBABLEXI) VALUES
(9201, 9211, 9201, 1, 0, 1), (9201, 9212, 9201, 0, 1, 1), (9201, 9213, 9202, 1, 0, 0);
REPLACE INTO STBL_MOS (SERIESID, PLAYERID, TEAMID, GAMETYPE) VALUES (9201, 9211, 9201, 'T20'), (9201, 9213, 9202, 'ODI');
REPLACE INTO STBL_PLAYER_BATTING (PLAYERID, GAMETYPE, `MATCH`, INNS, `NO`, RUNS, HS, AVG, BF, SR, `100S`, `200S`, `300S`, `400S`, `50S`, `30S`, `4S`, `6S`, CATCHES, STUMPS) VALUES
(9211, 'T20', '40', '38', '5', '1210', '98*', '36.7', '880', '137.5', '0', '0', '0', '0', '9', '14', '110', '45', '12', '0'),
(9211, 'ODI', '25', '24', '2', '980', '131', '44.5', '1020', '96.1', '3', '0', '0', '0', '5', '4', '90', '12', '8', '0');
REPLACE INTO STBL_PLAYER_BOWLING (PLAYERID, GAMETYPE, `MATCH`, INNS, BALLS, RUNS, WICKETS, MAIDENS, BBI, BBM, AVG, ECON, SR, `4W`, `5W`, `10W`) VALUES
(9211, 'T20', '40', '6', '72', '101', '3', '0', '2/14', '2/14', '33.7', '8.4', '24', '0', '0', '0');
REPLACE INTO STBL_PREDICTIONS (PREDICTIONID, GAMEID, PREDICTION, CREATED_DATE) VALUES
(9201, 9201, 'Mavericks to win', DATE_SUB(NOW(), INTERVAL 2 HOUR)), (9202, 9201, 'Over 170 runs first innings', DATE_SUB(NOW(), INTERVAL 1 HOUR));
REPLACE INTO STBL_FANCY_ODDS (FANCYID, GAMEID, FANCY_ODDS, CREATED_DATE) VALUES
(9201, 9201, '6 overs: 52-54', DATE_SUB(NOW(), INTERVAL 40 MINUTE)), (9202, 9201, '10 overs: 84-86', DATE_SUB(NOW(), INTERVAL 5 MINUTE));
REPLACE INTO STBL_ODDS (GAMEID, TEAM1_ODDS1, TEAM1_ODDS2, TEAM2_ODDS1, TEAM2_ODDS2, TEAM3_ODDS1, TEAM3_ODDS2, FAV_TEAM) VALUES
(9201, '45', '48', '52', '55', '', '', 'Mumbai Mavericks');
REPLACE INTO STBL_SCORECARD (SCOREID, GAMEID, INNING, COMMENTS, TEAM_NAME, SCORE_OVER, MATCH_INFO, WON_BY, BT_EXTRAS, BT_EXTRAS_RUN, BT_TOTAL, BT_TOTAL_RUN, BT_TOTAL_RR, DISPLAYORDER,
    BT_PLAYER1, BT_INFO1, BT_RUN1, BT_BOWL1, BT_4S1, BT_6S1, BT_SR1, BT_PLAYER2, BT_INFO2, BT_RUN2, BT_BOWL2, BT_4S2, BT_6S2, BT_SR2,
    BL_PLAYER1, BL_OVER1, BL_MAIDAN1, BL_RUN1, BL_WICKET1, BL_ECO1, FALL_PLAYER1, FALL_SCORE1, BT_PLAYER3) VALUES
(9202, 9201, '2nd Innings', '', 'Delhi Dynamos', '0/0 (0.0)', '12th Match', '', 'Extras', '0', 'Total', '0', '0.00', 2,
    'Dev Malhotra', 'not out', '0', '0', '0', '0', '0.00', '', '', '', '', '', '', '', 'Arjun Mehta', '0', '0', '0', '0', '0.00', NULL, NULL, NULL),
(9201, 9201, '1st Innings', 'Mavericks batting', 'Mumbai Mavericks', '80/2 (10.0)', '12th Match', '', 'Extras (lb 2, w 3)', '5', 'Total', '80', '8.00', 1,
    'Arjun Mehta', 'c Patil b Malhotra', '42', '25', '5', '2', '168.00', 'Kiran Patil', 'not out', '30', '28', '3', '1', '107.14',
    'Dev Malhotra', '4', '0', '30', '2', '7.50', 'Rohit Sen', '12/1', '');
